/*
 * Slot for one cup shard. When a collider tagged lv10_manh_vo_cup with the same stt enters, it
 * plays a sound and removes the shard. It then shows particles, switches to the filled sprite,
 * animates and reports the placement to Lv10_GM_GhepCup.
 */
using UnityEngine;

public class Lv10_VaChamManhVoCup : MonoBehaviour {
	public int stt;
	public GameObject particle;
	public Sprite sp;
	void OnTriggerEnter2D(Collider2D col){
		// A shard with a different stt is ignored; the tag test runs first, so GetComponent is
		// read only on shards.
		if (col.gameObject.tag == "lv10_manh_vo_cup" && stt == col.gameObject.GetComponent<Lv10_KeoManhVoCup> ().stt) {
			AudioManager.ins.PlaySingle ("effect", 1, false);
			col.gameObject.GetComponent<Lv10_KeoManhVoCup> ().HideHelp ();
			Destroy (col.gameObject);
			particle.SetActive (true);
			GetComponent<SpriteRenderer> ().sprite = sp;
			GetComponent<Animation> ().Play ();
			Lv10_GM_GhepCup.ins.CheckDone (stt);
		}
	}

}
