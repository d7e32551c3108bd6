/*
 * Drag handler that stops its own Animation while held, showing a help item and hiding the shared
 * help UI; release reverses these steps and restarts the animation.
 */
using UnityEngine;

public class Lv2_KeoNoToc : CanHold {

	public GameObject helpItem;

	public override void Prepare(){

	}

	public override void StartHold(){
		helpItem.SetActive (true);
		ControlHelp.ins.HideHelpUI ();
		GetComponent<Animation> ().Stop ();
	}

	public override void Moving(){

	}

	public override void EndMove(){
		helpItem.SetActive (false);
		ControlHelp.ins.ShowHelpUI ();
		GetComponent<Animation> ().Play ();
	}

	public override void FinishHold(){

	}

	public override void End(){

	}
}
