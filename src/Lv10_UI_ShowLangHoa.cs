/*
 * Animated opening of the bouquet popup. It shows the backdrop and slides the top and left bars
 * into place over 0.5 seconds. Then it bounces each icon to local x 0 one at a time with a sound,
 * and finally shows the bouquet.
 */
using UnityEngine;
using System.Collections;

public class Lv10_UI_ShowLangHoa : MonoBehaviour {
	public GameObject LangHoa;
	public GameObject bg_popup;
	public GameObject bar;
	public GameObject bar_left;
	public GameObject[] icon;
	public Transform trans_bar;
	public Transform trans_bar_left;

	public static Lv10_UI_ShowLangHoa ins;
	void Start(){
		ins = this;
	}

	public void ShowUI(){
		StartCoroutine(_ShowUI());
	}

	IEnumerator _ShowUI(){
		bg_popup.SetActive (true);

		iTween.MoveTo (bar, iTween.Hash("position",trans_bar.position,"time",0.5f,"easetype",iTween.EaseType.linear));
		iTween.MoveTo (bar_left, iTween.Hash("position",trans_bar_left.position,"time",0.5f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds (0.5f);

		for (int k = 0; k < icon.Length; k++) {
			// Only local x is set, so each icon keeps its height inside its parent.
			iTween.MoveTo (icon [k], iTween.Hash ("x",0, "time", 0.2f, "easetype", iTween.EaseType.easeOutBounce,"isLocal",true));
			yield return new WaitForSeconds (0.06f);
			AudioManager.ins.PlayMusic ("ui", 1);
			yield return new WaitForSeconds (0.1f);
		}
		// Example: with four icons the loop takes 0.64 seconds, and the bouquet appears 0.2
		// seconds after that.
		yield return new WaitForSeconds (0.2f);
		LangHoa.SetActive (true);
	}
}
