using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The headlight, the last step of level 1. A tap on it opens its popup (Lv1_Button_Close closes
/// it); the popup's wires (Lv1_suaDayDien, stt) are each counted once, however often they are
/// tapped, and the last one ends the level.
/// </summary>
public class Lv1_SuaDenBT : MonoBehaviour {

	public int numDayDien;
	public GameObject bg_popup;
	public GameObject bar;
	public GameObject popup;
	public GameObject UI;
	public GameObject helpItem;
	public GameObject tick;

	public static Lv1_SuaDenBT ins;
	List<int> day = new List<int> ();

	void Start () {
		ins = this;
	}

	void OnMouseDown () {
		AudioManager.ins.PlayMusic ("ui", 0);
		bg_popup.SetActive (true);
		bar.SetActive (true);
		popup.SetActive (true);
		UI.SetActive (true);
		helpItem.SetActive (false);
		gameObject.GetComponent<Collider2D> ().enabled = false;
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
