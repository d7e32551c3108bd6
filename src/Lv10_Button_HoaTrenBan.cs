/*
 * Clicking the flowers on the table disables its own collider and the next action's, hides the
 * help and opens the bouquet popup. The first time, the popup opens through the animated
 * Lv10_UI_ShowLangHoa intro; later clicks just reactivate the backdrop, popup and UI. The object
 * then deactivates itself and schedules a sound for 0.3 seconds later.
 */
using UnityEngine;

public class Lv10_Button_HoaTrenBan : MonoBehaviour {

	public GameObject helpItem;
	public GameObject popup;
	public GameObject bg_popup;
	public GameObject nextAction;
	public GameObject UI;
	bool isOne;
	void OnMouseDown(){
		AudioManager.ins.PlayMusic ("ui", 0);
		nextAction.GetComponent<Collider2D> ().enabled = false;
		GetComponent<Collider2D> ().enabled = false;
		helpItem.SetActive (false);
		if(!isOne){
			isOne = true;
			Lv10_UI_ShowLangHoa.ins.ShowUI();
		}else{
			bg_popup.SetActive(true);
			popup.SetActive(true);
			UI.SetActive(true);
		}
		gameObject.SetActive (false);
		Invoke ("_PlayAudio", 0.3f);
	}

	void _PlayAudio(){
		AudioManager.ins.PlaySingle ("effect", 0, false);
	}
}
