/*
 * Clicking the cup on the table disables its own collider and the next action's, hides the help
 * and opens the cup popup. The first time, the popup opens through the animated Lv10_UI_ShowCup
 * intro; later clicks show the popup directly and ask Lv10_GM_GhepCup for the current hint. The
 * object then deactivates itself and schedules a sound for 0.3 seconds later.
 */
using UnityEngine;

public class Lv10_Button_CupTrenBan : MonoBehaviour {

	public GameObject helpItem;
	public GameObject popup;
	public GameObject bg_popup;
	public GameObject nextAction;
	bool isOne;
	void OnMouseDown(){
		AudioManager.ins.PlayMusic ("ui", 0);
		nextAction.GetComponent<Collider2D> ().enabled = false;
		GetComponent<Collider2D> ().enabled = false;
		helpItem.SetActive (false);
		if(!isOne){
			isOne = true;
			Lv10_UI_ShowCup.ins.ShowPopup ();
		}else{
			bg_popup.SetActive(true);
			popup.SetActive(true);
			Lv10_GM_GhepCup.ins.ShowHelp();
		}
		
		gameObject.SetActive (false);
		Invoke ("_PlayAudio", 0.3f);
	}

	void _PlayAudio(){
		AudioManager.ins.PlaySingle ("effect", 0, false);
	}
}
