/*
 * Drag behaviour that changes the material alpha directly instead of tweening it. While held it
 * hides the icon and help control and shows its hint; on release it puts them back and replays the
 * icon animation.
 */
using UnityEngine;

public class Lv7_KeoNhietKe : CanHold {
	public GameObject icon;
	public GameObject helpItem;
	public GameObject helpControl;
	private Renderer ren;
	/* Prepare */
	public override void Prepare () {
		// Caches the Renderer that StartHold and EndMove use, so Prepare must run before either of
		// them.
		ren = gameObject.GetComponent<Renderer> ();
	}

	/* Begin hold */
	public override void StartHold () {
		icon.SetActive (false);
		helpItem.SetActive (true);
		helpControl.SetActive (false);
		Color col = ren.material.color;
		col.a = 255;
		ren.material.color = col;
	}

	/* Moving */
	public override void Moving () {
	}

	/* End hold */
	public override void EndMove () {
		icon.SetActive (true);
		icon.GetComponent<Animation> ().Play ();
		helpItem.SetActive (false);
		helpControl.SetActive (true);
		Color col = ren.material.color;
		col.a = 1;
		ren.material.color = col;
	}

	public override void FinishHold () {}

	/* End */
	public override void End () {}
}
