/*
 * Drag behaviour for the cloth. While held it turns opaque and swaps the idle icon and help
 * control for its own hint. On release it fades back, replays the icon animation and restores the
 * help control; Lv7_VaChamGiotNuoc turns this component off once the wipe finishes.
 */
using UnityEngine;

public class Lv7_KeoKhanLau : CanHold {
	public GameObject icon;
	public GameObject helpItem;
	public GameObject helpControl;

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
