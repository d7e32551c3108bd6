/*
 * A CanHold override in which myAL starts as {0, 1}, and _returndone removes a finished index.
 * StartHold shows helpItem with CurHelp hint 6 for the first index still pending, and EndMove
 * switches back to hint (5, 0).
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Lv4_HoldBua : CanHold {
	public GameObject helpItem;
	public static Lv4_HoldBua ins;
	private ArrayList myAL = new ArrayList ();

	public override void Prepare () {
		myAL.Add (0);
		myAL.Add (1);
		ins = this;
	}

	public override void StartHold () {
		helpItem.SetActive (true);
		CurHelp.ins.ShowHelpCusTom (6, (int)myAL [0]);
	}

	public override void Moving () {

	}

	public override void EndMove () {
		helpItem.SetActive (true);
		CurHelp.ins.ShowHelpCusTom (5, 0);
	}

	public override void FinishHold () {

	}

	public override void End () {

	}

	public void _returndone(int t)
	{
		// Removes by value: after _returndone(0), the list is {1}, so the next StartHold hint uses
		// 1.
		myAL.Remove (t);
	}
}
