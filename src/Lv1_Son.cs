using UnityEngine;
using System.Collections;

/// <summary>
/// The paint tool (tag Lv1_Son). Each patch (Lv1_VaChamSon, stt = its index in vet_son) is counted
/// once; the hint moves to the first patch still unpainted, and the last patch unlocks the glass.
/// </summary>
public class Lv1_Son : CanHold
{
	public GameObject help;
	public GameObject icon;
	public GameObject nextIcon;
	public GameObject[] vet_son;

	public static Lv1_Son ins;
	bool isDone;
	// Patches not painted yet, in order.
	ArrayList myAL = new ArrayList ();

	public override void Prepare () {
		ins = this;
	}

	void Start () {
		for (int i = 0; i < vet_son.Length; i++) {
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
	/// Hides the hint while the brush paints a patch, shows it again when the brush leaves.
	/// </summary>
	public void CheckHelp (bool val) {
		if (!isDone) {
			help.SetActive (val);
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
			help.SetActive (false);
			Lv1_NhanVat.ins.Success ();
			iTween.ColorTo (icon, iTween.Hash ("a", 0.5f, "time", 0.1f));
			nextIcon.GetComponent<Animation> ().Play ("HelpScale");
			ControlHelp.ins.Move ("UI", 2);
			Lv1_ThayKinhDone.ins.setCollider2D ();
		} else {
			AudioManager.ins.PlayMusic ("done");
			help.transform.position = vet_son [(int)myAL [0]].transform.position;
		}
	}
}
