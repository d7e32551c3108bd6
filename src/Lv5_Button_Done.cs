/*
 * On click, runs the level's done check, slides the panels back, then hides itself.
 */
using UnityEngine;

public class Lv5_Button_Done : MonoBehaviour {

	void OnMouseDown () {
		AudioManager.ins.PlayMusic("ui",0);
		Lv5_GameManage.ins.checkDone();
		Lv5_Change_UI.ins.PreUI();
		gameObject.SetActive(false);
	}
}
