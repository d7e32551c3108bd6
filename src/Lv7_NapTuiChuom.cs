/*
 * Handles two taps on the same object, told apart by isOne. The first tap moves it to
 * trans_nap_move, bounces bat_da to trans_bat_da and after 1 second shows helpItem1[0] and enables
 * nextAction1. The second moves it to trans_nap_done, drops bat_da to y -4 and after 1.2 seconds
 * shows helpItem2[0] and enables nextAction2.
 */
using UnityEngine;
// Nap túi chườm

public class Lv7_NapTuiChuom : MonoBehaviour {
	public GameObject[] helpItem1;
	public GameObject[] helpItem2;
	public GameObject bat_da;
	public Transform trans_nap_move;
	public Transform trans_nap_done;
	public Transform trans_bat_da;
	public GameObject nextAction1;
	public GameObject nextAction2;
	private bool isOne;

	void OnMouseDown() {
		AudioManager.ins.PlayMusic ("ui");
		// The collider goes off on every tap, so the second branch runs only after something else
		// turns it back on.
		GetComponent<Collider2D>().enabled = false;
		if (!isOne) {
			isOne = true;
			iTween.MoveTo(gameObject, iTween.Hash("position", trans_nap_move.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
			iTween.MoveTo(bat_da, iTween.Hash ("position", trans_bat_da.position, "time", 1f, "easetype", iTween.EaseType.easeInBounce));
			helpItem1 [1].SetActive (false);
			Invoke ("_ShowHelp1", 1f);
		} else {
			helpItem2[1].SetActive(false);
			iTween.MoveTo(gameObject, iTween.Hash("position", trans_nap_done.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
			iTween.MoveTo(bat_da, iTween.Hash ("y", -4f, "time", 1.2f, "easetype", iTween.EaseType.linear));
			Invoke ("_ShowHelp2", 1.2f);
		}
	}

	void _ShowHelp1() {
		helpItem1 [0].SetActive (true);
		nextAction1.GetComponent<Collider2D> ().enabled = true;
	}
	void _ShowHelp2() {
		helpItem2 [0].SetActive (true);
		nextAction2.GetComponent<Collider2D> ().enabled = true;
	}
}
