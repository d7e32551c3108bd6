/*
 * Counts five reports arriving through the static ins via CheckSuccess(stt). Each report snaps
 * phim_dan_done[stt] to its place, hides phim_dan_hong[stt], shows its particle and disables its
 * Lv4_SuaPhimDan. myAL holds the stt values still pending, and its first entry picks the CurHelp
 * hint. isHelp marks finished slots, so _checkHelp animates the first unfinished one. On the fifth
 * report, nextAction's collider is enabled and the help moves to the UI.
 */
using UnityEngine;
using System.Collections;

public class Lv4_CheckDonePhimDan : MonoBehaviour {
	public GameObject helpUI;
	public GameObject helpItem;
	public GameObject nextAction;
	public GameObject[] phim_dan_done;
	public GameObject[] phim_dan_hong;
	public Transform[] pos_phim_dan;
	public GameObject[] particle;
	public GameObject nextIcon;
	public GameObject icon;
	public static Lv4_CheckDonePhimDan ins;
	private int num;
	private int[] numbers = new int[]{0,1,2,3,4,5};
	private ArrayList myAL = new ArrayList();
	private bool[] isHelp = new bool[5];

	// Use this for initialization
	void Start () {
		ins = this;
		myAL.Add (0);
		myAL.Add (1);
		myAL.Add (2);
		myAL.Add (3);
		myAL.Add (4);
	}

	public void ShowHelp()
	{
		if (num != 5) {
			helpItem.SetActive (true);
			CurHelp.ins.ShowHelpCusTom (1, (int)myAL [0]);
			_checkHelp ();
		}
	}

	public void CheckSuccess (int stt) {
		num++;
		helpItem.SetActive (false);
		particle [stt].SetActive (true);
		phim_dan_done [stt].GetComponent<Lv4_SuaPhimDan> ().enabled = false;
		phim_dan_hong [stt].SetActive (false);
		phim_dan_done [stt].transform.position = pos_phim_dan [stt].position;
		if (num == 5) {
			nextAction.GetComponent<Collider2D> ().enabled = true;
			helpUI.SetActive (true);
			helpUI.GetComponent<SpriteRenderer> ().enabled = false;
			ControlHelp.ins.Move ("UI", 0);
            iTween.ColorTo(icon,iTween.Hash("a",0.5f, "time", 0.1f));
			nextIcon.GetComponent<Animation> ().Play ("HelpScale");
		} else {
			// Remove(stt) removes the boxed value, not an index: for example, pending {0,1,2,3,4}
			// with stt 2 becomes {0,1,3,4}, and hint 0 stays first.
			myAL.Remove (stt);
			helpItem.SetActive (true);
			CurHelp.ins.ShowHelpCusTom (1, (int)myAL [0]);
			phim_dan_done[stt].GetComponent<Animation>().enabled = false;
			phim_dan_done[stt].transform.localScale = new Vector3 (1f,1f,1f);
			isHelp [stt] = true;
			_checkHelp ();
		}
	}

	public void _checkHelp()
	{
		// Only the lowest index not yet marked in isHelp plays its Animation; the break stops the
		// loop after one.
		for (int i = 0; i < phim_dan_done.Length; i++) {
			if (!isHelp [i]) {
				phim_dan_done [i].GetComponent<Animation> ().Play ();
				break;
			}
		}
	}
}
