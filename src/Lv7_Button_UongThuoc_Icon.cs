/*
 * On tap, hides help and shows the popup background with a sound. It slides UI to x -3 and popup
 * to trans_popup in local space, then after the 1.5-second slide asks Lv7_HelpKeoDoPhaChe to show
 * any hints still pending.
 */
using UnityEngine;

public class Lv7_Button_UongThuoc_Icon : MonoBehaviour {
	public GameObject helpControl;
	public GameObject UI;
	public GameObject popup;
	public GameObject bg_popup;
	public Transform trans_popup;
	void OnMouseDown() {
		GetComponent<Collider2D> ().enabled = false;
		AudioManager.ins.PlayMusic ("ui");
		helpControl.SetActive (false);
		bg_popup.SetActive (true);
		AudioManager.ins.PlaySingle ("effect", 9, false);
		iTween.MoveTo (UI, iTween.Hash ("x", -3f, "time", 1.5f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (popup, iTween.Hash ("position", trans_popup.position, "time", 1.5f, "easetype", iTween.EaseType.linear, "isLocal", true));
		Invoke ("_ShowHelp", 1.5f);
	}

	void _ShowHelp() {
		Lv7_HelpKeoDoPhaChe.ins.ShowHelp ();
	}
}
