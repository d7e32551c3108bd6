/*
 * ShowUI slides bar to trans_bar, then moves each icon to local x 0 in array order with a ui sound
 * for each. Last, it shows help, plays nextIcon's animation and enables nextAction.
 */
using UnityEngine;
using System.Collections;
// ShowUI

public class Lv7_ShowUI : MonoBehaviour {
	public GameObject helpConTrol;
	public GameObject bar;
	public GameObject nextIcon;
	public GameObject nextAction;
	public GameObject[] icon;
	public Transform trans_bar;
	public static Lv7_ShowUI ins;

	void Start() {
		ins = this;
	}

	public void ShowUI() {
		StartCoroutine(_showUI());
	}

	IEnumerator _showUI() {
		iTween.MoveTo (bar, iTween.Hash ("position", trans_bar.position, "time", 0.4f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.4f);
		// Each icon takes 0.3 seconds, so with three icons the sequence ends about 0.4 + 0.9 + 0.2
		// = 1.5 seconds after the call.
		for (int i = 0; i < icon.Length; i++) {
			iTween.MoveTo (icon[i], iTween.Hash ("x", 0, "time", 0.3f, "easetype", iTween.EaseType.easeInBounce, "isLocal", true));
			yield return new WaitForSeconds (0.1f);
			AudioManager.ins.PlaySingle ("ui", 1, false);
			yield return new WaitForSeconds (0.2f);
		}
		yield return new WaitForSeconds (0.2f);
		helpConTrol.SetActive (true);
		nextIcon.GetComponent<Animation> ().Play ();
		nextAction.GetComponent<Collider2D> ().enabled = true;
	}
}
