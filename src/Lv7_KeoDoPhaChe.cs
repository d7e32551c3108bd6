/*
 * Drag behaviour for one item. While held it shows its own hint and hides the shared ones, and on
 * release it shows the shared hints again. stt indexes the shared hint list, and chose decides how
 * Lv7_VaChamDoPhaChe animates the item.
 */
using UnityEngine;

public class Lv7_KeoDoPhaChe : CanHold {
	public int stt;
	public GameObject helpItem;
	public string chose;
	/* Prepare */
	public override void Prepare () {}

	/* Begin hold */
	public override void StartHold () {
		helpItem.SetActive (true);
		Lv7_HelpKeoDoPhaChe.ins.HideHelp ();
	}

	/* Moving */
	public override void Moving () {
	}

	/* End hold */
	public override void EndMove () {
		helpItem.SetActive (false);
		Lv7_HelpKeoDoPhaChe.ins.ShowHelp ();
	}

	public override void FinishHold () {
		
	}

	/* End */
	public override void End () {}
}
