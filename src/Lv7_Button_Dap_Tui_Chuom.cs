/*
 * On one tap, moves the object to trans and fades sot to transparent over 2 seconds. It then plays
 * the completion sound and particles, slides the object to x 7, shows a faded icon and unlocks
 * nextAction. Each Invoke delay equals the tween time before it.
 */
using UnityEngine;
//  Do khanw

public class Lv7_Button_Dap_Tui_Chuom : MonoBehaviour {
	public GameObject helpControl;
	public GameObject icon;
	public GameObject hideHelpItem;
	public GameObject particle;
	public Transform trans;

	/* Giam nhiet */
	public GameObject sot;

	public GameObject nextIcon;
	public GameObject nextAction;

	void OnMouseDown() {
		// One tap runs the sequence once; the pack takes no more taps.
		GetComponent<Collider2D> ().enabled = false;
		AudioManager.ins.PlayMusic ("ui");
		hideHelpItem.SetActive (false);
		iTween.MoveTo (gameObject, iTween.Hash ("position", trans.position, "time", 1f, "easetype", iTween.EaseType.linear));
		Invoke ("_GiamNhiet", 1f);
	}

	void _GiamNhiet() {
		// Only alpha changes here, and the 2-second fade is why _Complete runs 2 seconds later.
		iTween.ColorTo (sot, iTween.Hash ("a", 0, "time", 2f));
		Invoke ("_Complete", 2f);
	}

	void _Complete() {
		AudioManager.ins.PlaySingle ("done", 0, false);
		AudioManager.ins.HoanThanhAction ();
		particle.SetActive (true);
		// Moves along x only, leaving y and z as they are.
		iTween.MoveTo (gameObject, iTween.Hash ("x", 7, "time", 1.5f, "easetype", iTween.EaseType.linear));
		icon.SetActive (true);
		iTween.ColorTo (icon, iTween.Hash ("a", 0.3f, "time", 1f));
		nextIcon.GetComponent<Animation> ().Play ();
		nextAction.GetComponent<Collider2D> ().enabled = true;
		helpControl.SetActive (true);
		ControlHelp.ins.Move ("UI", 2);
	}
}
