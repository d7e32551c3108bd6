/*
 * Drop target that accepts, only once, a lv2_do_dung object whose stt equals its own: it swaps to
 * sprite sp, shows particles, reports stt to the popup and destroys the dropped object.
 */
using UnityEngine;

public class Lv2_VaChamDoDung : MonoBehaviour {

	public Sprite sp;
	public GameObject particle;
	public int stt;

	bool isDone;

	void OnTriggerEnter2D(Collider2D col){
		if (col.gameObject.tag == "lv2_do_dung" && !isDone && col.gameObject.GetComponent<Lv2_KeoDoDung>().stt == stt) {
			isDone = true;
			AudioManager.ins.PlaySingle ("effect", 7, false);
			particle.SetActive (true);
			GetComponent<SpriteRenderer> ().sprite = sp;
			// Each report counts toward the popup's six-drop completion.
			Lv2_GM_Popup.ins._checkComplete (stt);
			Destroy (col.gameObject);
		}
	}

	void OnTriggerStay2D(Collider2D col){
	}
}
