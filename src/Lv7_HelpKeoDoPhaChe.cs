/*
 * Holds one hint object per draggable item, each with a flag. HelpDone clears a flag for good,
 * ShowHelp shows the hints whose flag is still set, and HideHelp hides every hint.
 */
using UnityEngine;
// Popup dược phẩm

public class Lv7_HelpKeoDoPhaChe : MonoBehaviour {
	public GameObject[] help_keo_do_pha_che;
	public static Lv7_HelpKeoDoPhaChe ins;
	/* Check help */
	private bool[] checkHelp = new bool[]{ true, true, true};

	void Start() {
		// ins stays null until this Start runs, so other scripts cannot use it before then.
		ins = this;
	}

	public void HelpDone (int stt) {
		// stt must be 0 to 2, the size of checkHelp, or the index throws.
		checkHelp [stt] = false;
	}

	public void ShowHelp () {
		for (int i = 0; i < checkHelp.Length; i++) {
			if (checkHelp [i])
				help_keo_do_pha_che [i].SetActive (true);
		}
	}

	public void HideHelp () {
		for (int i = 0; i < checkHelp.Length; i++) {
			help_keo_do_pha_che [i].SetActive (false);
		}
	}
}
