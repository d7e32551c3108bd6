using UnityEngine;
using System.Collections;

/// <summary>
/// The welding torch (tag Lv1_BinhHan). Each crack (Lv1_VetNut, stt = its index in vet_nut) is
/// counted once; the hint moves to the first crack still open, and the last crack unlocks the
/// paint.
/// </summary>
public class Lv1_HanXe : CanHold
{
	public GameObject fire;
	public GameObject icon;
	public GameObject nextIcon;
	public Lv1_VetNut[] vet_nut;

	public static Lv1_HanXe ins;
	bool isDone;
	// Cracks not welded yet, in order.
	ArrayList myAL = new ArrayList ();

	public override void Prepare () {
		ins = this;
	}

	void Start () {
		for (int i = 0; i < vet_nut.Length; i++) {
			myAL.Add (i);
		}
	}

	public override void FinishHold () {
		if (isDone) {
			gameObject.GetComponent<Collider2D> ().enabled = false;
		}
	}

	public void setCollider2D () {
		gameObject.GetComponent<Collider2D> ().enabled = true;
	}

	/// <summary>
	/// Flame on or off; showHelp brings back the hint of the cracks still open (a crack hides its own
	/// when the torch touches it).
	/// </summary>
	public void Fire (bool on, bool showHelp) {
		fire.SetActive (on);
		if (showHelp) {
			for (int i = 0; i < myAL.Count; i++) {
				vet_nut [(int)myAL [i]].help.SetActive (true);
			}
		}
	}

	public void TestComplete () {
		myAL.Clear ();
		myAL.Add (0);
		checkSuccess (0);
	}

	public void checkSuccess (int stt) {
		if (isDone || !myAL.Contains (stt)) {
			return;
		}
		myAL.Remove (stt);
		if (myAL.Count == 0) {
			isDone = true;
			Lv1_NhanVat.ins.Success ();
			iTween.ColorTo (icon, iTween.Hash ("a", 0.5f, "time", 0.1f));
			nextIcon.GetComponent<Animation> ().Play ("HelpScale");
			ControlHelp.ins.Move ("UI", 1);
			Lv1_Son.ins.setCollider2D ();
		} else {
			AudioManager.ins.PlayMusic ("done");
			ControlHelp.ins.Move ("VET_HAN", (int)myAL [0]);
		}
	}
}
