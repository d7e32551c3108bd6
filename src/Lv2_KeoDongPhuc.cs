/*
 * Drag handler that, while held, hides its icon, shows a help item, hides the shared help UI
 * through ControlHelp and turns opaque; release undoes each step and replays the icon animation.
 */
using UnityEngine;

public class Lv2_KeoDongPhuc : CanHold {

	public GameObject icon;
	public GameObject helpItem;

	public override void Prepare(){
		
	}

	public override void StartHold(){
		icon.SetActive (false);
		helpItem.SetActive (true);
		ControlHelp.ins.HideHelpUI ();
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
		helpItem.SetActive (false);
		ControlHelp.ins.ShowHelpUI ();
		icon.GetComponent<Animation> ().Play ();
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
