/*
 * Drag handler that, while held, hides its icon and the hint UI, shows a help item, enables its
 * box collider and turns opaque; release reverses each step and replays the icon animation.
 */
using UnityEngine;

public class Lv2_KeoBanChai : CanHold {

	public GameObject helpUI;
	public GameObject helpItem;
	public GameObject icon;

	BoxCollider2D box2D;

	public override void Prepare(){
		box2D = GetComponent<BoxCollider2D> ();
	}

	public override void StartHold(){
		icon.SetActive (false);
		helpUI.SetActive (false);
		helpItem.SetActive (true);
		// The collider is live only during a drag, and box2D is set only in Prepare, which must
		// run first.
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
		helpUI.SetActive (true);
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
