using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The headlight's wires, the last step of level 1. Each wire (Lv1_suaDayDien, stt) is counted
/// once, however often it is tapped; the last one ends the level.
/// </summary>
public class Lv1_SuaDenBT : MonoBehaviour {

	public int numDayDien;
	public GameObject bg_popup;
	public GameObject tick;

	public static Lv1_SuaDenBT ins;
	List<int> day = new List<int> ();

	void Start () {
		ins = this;
	}

	public void checkSuccess (int stt) {
		if (day.Count == numDayDien || day.Contains (stt)) {
			return;
		}
		day.Add (stt);
		if (day.Count == numDayDien) {
			Lv1_NhanVat.ins.Success ();
			StartCoroutine (_waitComplete ());
		} else {
			AudioManager.ins.PlayMusic ("done");
		}
	}

	IEnumerator _waitComplete () {
		yield return new WaitForSeconds (1f);
		EffectComplete.ins.Complete ();
		bg_popup.SetActive (true);
		tick.SetActive (true);
		if (PlayerPrefs.GetInt ("lv") < 2) {
			PlayerPrefs.SetInt ("lv", 2);
			PlayerPrefs.Save ();
		}
	}
}
