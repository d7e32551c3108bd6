/*
 * Closes either of two popups, where index 0 is the cup and 1 the bouquet. It hides the popup and
 * its extras, then reactivates each next action whose task is not yet marked complete.
 */
using UnityEngine;

public class Lv10_GM_ClosePopup : MonoBehaviour {

	public GameObject bg_popup;
	public GameObject[] popup;
	public GameObject[] nextAction;
	public GameObject[] helpItemCup;
	public GameObject UI;

	/// <summary>
	/// Index 0 is set by Lv10_GM_GhepCup and index 1 by Lv10_Button_LH_Done; nextAction may hold at
	/// most two entries, since each index is looked up here.
	/// </summary>
	bool[] isComplete = new bool[2];

	public static Lv10_GM_ClosePopup ins;
	void Start(){
		ins = this;
	}

	public void _checkComplete(int stt){
		isComplete [stt] = true;
		Debug.Log ("ok");
	}

	public void ClosePopup(int stt){
		bg_popup.SetActive (false);
		popup [stt].SetActive (false);
		if (stt == 1) {
			UI.SetActive (false);
		} else if(stt == 0){
			for (int a = 0; a < helpItemCup.Length; a++) {
				helpItemCup [a].SetActive (false);
			}
		}

		// Example: after the cup is finished, isComplete is {true, false}, so only nextAction[1]
		// is shown and made clickable.
		for (int a = 0; a < nextAction.Length; a++) {
			if (!isComplete [a]) {
				Debug.Log ("ok" + a);
				nextAction [a].SetActive (true);
				nextAction [a].GetComponent<Collider2D> ().enabled = true;
			}
		}
	}
}
