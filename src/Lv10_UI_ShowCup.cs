/*
 * Animated opening of the cup popup. It shows the backdrop, slides the bar into place over 0.5
 * seconds and reveals the shown items. Next it bounces each shard icon to its target one at a time
 * with a sound, and finally enables dragging on every icon and shows the help.
 */
using UnityEngine;
using System.Collections;

public class Lv10_UI_ShowCup : MonoBehaviour {

	public GameObject bg_popup;
	public GameObject bar;
	public Transform trans_bar;
	public GameObject[] showItem;
	public GameObject[] icon;
	/// <summary>
	/// transIcon[k] is the target of icon[k], so it needs at least as many entries as icon.
	/// </summary>
	public Transform[] transIcon;
	public GameObject helpItem;

	public static Lv10_UI_ShowCup ins;
	void Start(){
		ins = this;
	}

	public void ShowPopup(){
		StartCoroutine(_ShowPopup());
	}

	IEnumerator _ShowPopup(){
		bg_popup.SetActive (true);

		iTween.MoveTo (bar, iTween.Hash("position",trans_bar.position,"time",0.5f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds (0.5f);

		for (int i = 0; i < showItem.Length; i++){
			showItem [i].SetActive (true);
		}

		yield return new WaitForSeconds (0.3f);
		// Each icon takes 0.2 seconds in all (0.07 plus 0.13), the length of its bounce, so icons
		// land one after another.
		for (int k = 0; k < icon.Length; k++) {
			iTween.MoveTo (icon [k], iTween.Hash ("position", transIcon [k].position, "time", 0.2f, "easetype", iTween.EaseType.easeOutBounce));
			yield return new WaitForSeconds (0.07f);
			AudioManager.ins.PlayMusic ("ui", 1);
			yield return new WaitForSeconds (0.13f);
		}

		yield return new WaitForSeconds (0.2f);
		// Dragging is switched on only after every icon has landed.
		for (int k = 0; k < icon.Length; k++) {
			icon [k].GetComponent<Lv10_KeoManhVoCup> ().enabled = true;
		}

		helpItem.SetActive (true);
	}
}
