/*
 * Drag handler that hides its icon and turns opaque while held; on release it restores the icon,
 * asks the popup to move its hint and fades back.
 */
using UnityEngine;

public class Lv2_KeoDoDung : CanHold {

	public GameObject icon;
	/// <summary>
	/// A drop target accepts this item only when its own stt matches this value.
	/// </summary>
	public int stt;

	int num = 0;

	public override void Prepare(){
		
	}

	public override void StartHold(){
		icon.SetActive (false);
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
		Lv2_GM_Popup.ins._checkHelp ();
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
