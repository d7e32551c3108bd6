/*
 * This one-shot judge button disables its collider, hides the help, plays a UI sound and asks
 * Lv10_StartGame to score.
 */
using UnityEngine;

public class Lv10_Button_GiamKhao : MonoBehaviour {

	public GameObject helpItem;

	void OnMouseDown(){
		GetComponent<Collider2D> ().enabled = false;
		helpItem.SetActive (false);
		AudioManager.ins.PlayMusic ("ui", 0);
		Lv10_StartGame.ins.ChamDiem ();
	}
}
