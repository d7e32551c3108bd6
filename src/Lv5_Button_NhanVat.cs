/*
 * On click, asks Lv5_ShowNhanVat to select the character numbered stt.
 */
using UnityEngine;

public class Lv5_Button_NhanVat : MonoBehaviour {
	public int stt;

	void OnMouseDown () {
		AudioManager.ins.PlayMusic("ui",0);
		Lv5_ShowNhanVat.ins.AnIcon(stt);
	}
}
