using UnityEngine;
using System.Collections;

/// <summary>
/// The tool bar of level 1. ShowMenu slides the bar in, then the icons one by one, then unlocks the
/// first tool (the spray bottle, nextAction) with its hint. Each Animator call plays the hint of the
/// next tool's icon (soap after the spray, pump after the soap).
/// </summary>
public class Lv1_ShowItemMenu : MonoBehaviour {

	public GameObject helpConTrol;
	public GameObject bar;
	public GameObject nextAction;
	public GameObject[] icon;
	public Transform trans_bar;

	public static Lv1_ShowItemMenu ins;
	int num;

	void Start () {
		ins = this;
		num = 0;
	}

	public void ShowMenu () {
		StartCoroutine (_showMenu ());
	}

	IEnumerator _showMenu () {
		iTween.MoveTo (bar, iTween.Hash ("position", trans_bar.position, "time", 0.4f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.4f);
		for (int i = 0; i < icon.Length; i++) {
			iTween.MoveTo (icon [i], iTween.Hash ("x", 0, "time", 0.3f, "easetype", iTween.EaseType.easeInBounce, "isLocal", true));
			yield return new WaitForSeconds (0.1f);
			AudioManager.ins.PlaySingle ("ui", 1, false);
			yield return new WaitForSeconds (0.2f);
		}
		yield return new WaitForSeconds (0.2f);
		helpConTrol.SetActive (true);
		icon [0].GetComponent<Animation> ().Play ("HelpScale");
		nextAction.GetComponent<Collider2D> ().enabled = true;
	}

	public void Animator () {
		num++;
		icon [num].GetComponent<Animation> ().Play ("HelpScale");
	}
}
