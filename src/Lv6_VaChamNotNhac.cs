/*
 * Marks this target slot solved when a dragged note enters its trigger with the same stt as this
 * slot. On a match the slot locks itself, swaps its sprite and scale, and reports its group to
 * Lv6_ChuyenCanh. It then hides the note's help, hands the note's vt to Lv6_ChuyenNotNhac and
 * hides the note.
 */
using UnityEngine;

public class Lv6_VaChamNotNhac: MonoBehaviour {
	/* Variable */
	public GameObject helpItem;
	public Sprite sp;
	public GameObject particle;
	public int stt;
	public int group;

	/* Own var */
	private bool isDone;
	/* Function */
	public void ShowHelp (bool val) {
		// Once the slot is solved, its help stays hidden whatever val is passed.
		if (!isDone)
			helpItem.SetActive (val);
	}

	void OnTriggerEnter2D (Collider2D col) {
		if (col.gameObject.tag == "lv6_not_nhac" && !isDone) {
			if (col.gameObject.GetComponent<Lv6_KeoNotNhac> ().stt == stt) {
				// Turning off the collider and setting isDone stop a second matching note from
				// solving this slot again.
				GetComponent<Collider2D>().enabled = false;
				isDone = true;
				AudioManager.ins.PlayMusic ("done");
				particle.SetActive (true);
				gameObject.GetComponent<SpriteRenderer>().sprite = sp;
				gameObject.transform.localScale = new Vector3(0.45f,0.45f,0.45f);
				helpItem.SetActive(false);
				Lv6_ChuyenCanh.ins.CheckDoneChonNhac (group);
				Debug.Log ("OK");
				col.gameObject.GetComponent<Lv6_KeoNotNhac> ()._ShowHideHelp (false);
				// Chuyen animation
				Lv6_ChuyenNotNhac.ins.DiChuyen(col.gameObject.GetComponent<Lv6_KeoNotNhac>().vt);
				col.gameObject.SetActive(false);
			} 
		}
	}

	void OnTriggerStay2D (Collider2D col) {
	}
}
