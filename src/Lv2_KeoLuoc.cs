/*
 * Drag handler that, while held, hides its icon and the shared help UI, shows a help item, enables
 * its collider and turns opaque; release restores all of these and replays the icon animation.
 */
using UnityEngine;

public class Lv2_KeoLuoc : CanHold {

	public GameObject icon;
	public GameObject helpItem;
	public GameObject helpUI;

	BoxCollider2D box2D;

	public override void Prepare(){
		box2D = GetComponent<BoxCollider2D> ();
	}

	public override void StartHold(){
		icon.SetActive (false);
		ControlHelp.ins.HideHelpUI ();
		helpItem.SetActive (true);
		// The collider is enabled only while held, and box2D comes from Prepare, so Prepare must
		// have run first.
		box2D.enabled = true;
		iTween.ColorTo(
			gameObject,
			iTween.Hash(
				"a", 255,
				"time", 0.1f
			)
		);
	}

	public override void Moving(){

	}

	public override void EndMove(){
		icon.SetActive (true);
		icon.GetComponent<Animation> ().Play ();
		ControlHelp.ins.ShowHelpUI ();
		helpItem.SetActive (false);
		box2D.enabled = false;
		iTween.ColorTo(
			gameObject,
			iTween.Hash(
				"a", 1,
				"time", 0.1f
			)
		);
	}

	public override void FinishHold(){

	}

	public override void End(){

	}
}
