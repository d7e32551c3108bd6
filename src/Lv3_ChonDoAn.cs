/*
 * A holdable item: starting a hold swaps its icon for a help item, shows help entry stt of group 1
 * and fades its alpha up; ending the move swaps back, plays the icon's HelpItem_1 animation and
 * fades alpha down.
 */
using UnityEngine;

public class Lv3_ChonDoAn : CanHold {

	public GameObject helpItem;

	public GameObject iconObj;

	public int stt;

	public static Lv3_ChonDoAn ins;

	private Renderer ren;

	private int num;

	public override void Prepare () {
		// With several items in a scene, the last one prepared becomes the shared instance.
		ins = this;
		ren = gameObject.GetComponent<Renderer> ();
	}

	public override void StartHold() {
		iconObj.SetActive (false);
		helpItem.SetActive (true);

		CurHelp.ins.ShowHelp (1, stt);
		iTween.ColorTo (gameObject, iTween.Hash ("a", 255, "time", 0.1f));
	}

	public override void Moving() {
	}

	public override void EndMove() {
		helpItem.SetActive (false);
		iconObj.SetActive (true);
		iconObj.GetComponent<Animation>().Play ("HelpItem_1");

		iTween.ColorTo (gameObject, iTween.Hash ("a", 1, "time", 0.1f));
	}

	public override void FinishHold() {
	}

	public override void End() {
		iconObj.SetActive (true);
	}

	public void setCollider2D() {
		gameObject.GetComponent<Collider2D> ().enabled = true;
	}
}
