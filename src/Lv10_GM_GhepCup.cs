/*
 * Tracks the five-shard cup puzzle. Each placed shard calls CheckDone, which records it and
 * refreshes the hint. The fifth call runs _Complete, which marks task 0 complete and swaps the
 * shards for the whole cup, then slides the bar away and shows a glow. After that it flies the cup
 * to the character, plays the success animation and particles, and unlocks the next action.
 */
using UnityEngine;
using System.Collections;

public class Lv10_GM_GhepCup : MonoBehaviour {

	public GameObject[] helpItem;
	public GameObject ObjManhGhep;
	public GameObject cup_done;
	public GameObject bg_popup;
	public GameObject bar;
	public GameObject[] hideObj;
	public GameObject vong_sang;
	public Animator nhan_vat;
	public GameObject cup_nv;
	public Transform trans_nv;
	public GameObject[] particle;
	public GameObject nextAction;
	int num;
	/// <summary>
	/// One flag per shard index 0 to 4, set when that shard is placed.
	/// </summary>
	bool[] checkHelp = new bool[5];
	public static Lv10_GM_GhepCup ins;
	void Start(){
		ins = this;
	}

	public void HideHelp(){
		for (int a = 0; a < helpItem.Length; a++) {
			helpItem [a].SetActive (false);
		}
	}

	public void ShowHelp(){
		// helpItem[0] hints until shards 0, 1 and 3 are all placed, then helpItem[1] until shards
		// 2 and 4 are; with all five placed neither is shown.
		if (!checkHelp [0] || !checkHelp [1] || !checkHelp [3]) {
			helpItem [0].SetActive (true);
		} else if (!checkHelp [2] || !checkHelp [4]) {
			helpItem [1].SetActive (true);
		}
	}

	public void CheckDone(int stt){
		// num counts calls rather than distinct shards, so the fifth call finishes the puzzle.
		num++;
		checkHelp [stt] = true;
		if (num == 5) {
			StartCoroutine (_Complete ());
		} else {
			ShowHelp ();
		}
	}

	IEnumerator _Complete(){
		AudioManager.ins.PlaySingle ("effect", 2, false);
		Lv10_GM_ClosePopup.ins._checkComplete (0);
		Destroy (ObjManhGhep);
		cup_done.SetActive (true);

		// Gives the whole cup 0.2 seconds on screen before the bar leaves.
		yield return new WaitForSeconds (0.2f);
		iTween.MoveTo (bar, iTween.Hash ("y", -6f, "time", 0.3f, "easetype", iTween.EaseType.linear));
		for (int i = 0; i < hideObj.Length; i++) {
			hideObj [i].SetActive (false);
		}
		yield return new WaitForSeconds (0.3f);
		AudioManager.ins.PlaySingle ("effect", 2, false);
		bg_popup.SetActive (false);
		vong_sang.SetActive (true);
		yield return new WaitForSeconds (1f);

		vong_sang.SetActive (false);
		iTween.MoveTo (cup_done, iTween.Hash ("position", trans_nv.position, "time", 1.5f, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo (cup_done, iTween.Hash ("scale", new Vector3 (0.3f, 0.3f, 0.3f), "time", 1.5f, "easetype", iTween.EaseType.linear));

		// Waits out the 1.5-second flight, then the flying cup is replaced by the one held by the
		// character.
		yield return new WaitForSeconds (1.5f);
		Destroy (cup_done);
		AudioManager.ins.PlaySingle ("effect", 3, true);
		cup_nv.SetActive (true);
		nhan_vat.SetTrigger ("success");

		for (int i = 0; i < particle.Length; i++) {
			particle [i].SetActive (true);
		}

		yield return new WaitForSeconds (0.3f);
		nextAction.GetComponent<Collider2D> ().enabled = true;
		Lv10_StartGame.ins._checkComplete ();
	}
}
