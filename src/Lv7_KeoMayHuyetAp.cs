/*
 * Drag behaviour that raises alpha and shows its own hint while held. On release it drops alpha
 * back, replays the icon animation and restores the help control. stt is kept for other scripts to
 * read.
 */
using UnityEngine;

public class Lv7_KeoMayHuyetAp : CanHold {
	public GameObject icon;
	public GameObject helpControl;
	public GameObject helpItem;
	public int stt;
	/* Prepare */
	public override void Prepare () {}

	/* Begin hold */
	public override void StartHold () {
		iTween.ColorTo (gameObject, iTween.Hash ("a", 255, "time", 0.1f));
		icon.SetActive (false);
		helpItem.SetActive (true);
		helpControl.SetActive (false);
	}

	/* Moving */
	public override void Moving () {
	}

	/* End hold */
	public override void EndMove () {
		// Drops the alpha back to 1 over 0.1 seconds and brings the icon and help control back.
		iTween.ColorTo (gameObject, iTween.Hash ("a", 1, "time", 0.1f));
		icon.SetActive (true);
		icon.GetComponent<Animation> ().Play ();
		helpItem.SetActive (false);
		helpControl.SetActive (true);
	}

	public override void FinishHold () {}

	/* End */
	public override void End () {}
}
