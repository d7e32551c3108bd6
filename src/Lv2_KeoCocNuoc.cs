/*
 * Drag handler that hides its help item while held and shows it again on release.
 */
using UnityEngine;

public class Lv2_KeoCocNuoc : CanHold {

	public GameObject helpItem;

	public override void Prepare(){

	}

	public override void StartHold(){
		helpItem.SetActive (false);
	}

	public override void Moving(){

	}

	public override void EndMove(){
		helpItem.SetActive (true);
	}

	public override void FinishHold(){

	}

	public override void End(){

	}
}
