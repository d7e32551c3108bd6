/*
 * Shows content list trans[stt], hides the others, makes it the content of the UI_HIDE scroll
 * view, and swaps UI_ACTIVE out for ObjHide and UI_HIDE.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lv5_Change_UI_Popup : MonoBehaviour {
	public GameObject UI_ACTIVE;
	public GameObject ObjHide;
	public GameObject UI_HIDE;
	public RectTransform[] trans;
	
	public void Change(int stt){
		AudioManager.ins.PlayMusic("ui",0);
		for(int i = 0; i < trans.Length; i++){
			if(i == stt){
				trans[i].gameObject.SetActive(true);
			}
			else{
				trans[i].gameObject.SetActive(false);
			}
		}
		ObjHide.SetActive(true);
		UI_HIDE.SetActive(true);
		UI_HIDE.GetComponent<ScrollRect>().content = trans[stt];
		UI_ACTIVE.SetActive(false);
	}
}
