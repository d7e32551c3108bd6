/*
 * Starts pen writing on click, then disables its own collider so it fires only once.
 */
using UnityEngine;

public class Lv5_Button_But : MonoBehaviour {
	public GameObject but;
	
	void OnMouseDown () {
		AudioManager.ins.PlayMusic("ui",0);
		but.GetComponent<Animator>().SetTrigger("lv5_but");
		Lv5_ButViet.ins._DoneViet();
		gameObject.GetComponent<Collider2D>().enabled = false;
	}
}
