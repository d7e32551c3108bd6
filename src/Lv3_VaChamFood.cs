/*
 * When a "lv3_food" object whose STT.stt equals this stt enters the trigger, this swaps food's
 * sprite to sp, shows the particle, hides foodItem and reports stt to Lv3_Food.ins.CheckSuccess.
 * isDone makes that happen only once per target.
 */
using UnityEngine;

public class Lv3_VaChamFood : MonoBehaviour {
	public GameObject food;
	public Sprite sp;
	public GameObject particle;
	public GameObject foodItem;
	public int stt;
	private bool isDone;

	void OnTriggerEnter2D (Collider2D col) {
		if(col.gameObject.tag == "lv3_food" && !isDone && col.gameObject.GetComponent<STT>().stt == stt)
		{
			AudioManager.ins.PlaySingle ("effect", 0, false);
			isDone = true;
			particle.SetActive (true);
			foodItem.SetActive (false);
			food.GetComponent<SpriteRenderer> ().sprite = sp;
			Lv3_Food.ins.CheckSuccess (stt);
		}
	}

	void OnTriggerStay2D (Collider2D col) {
		
	}
}
