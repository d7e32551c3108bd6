/*
 * On trigger entry, plays the show clip for tag_show colliders and the hide clip for tag_hide,
 * with check keeping the two alternating.
 */
using UnityEngine;

public class ShowOrHide : MonoBehaviour {
	bool check;
	public string tag_show = "dau_goi";
	public string tag_hide = "xa_nuoc_dg";
	public bool Is_show = true;
	string[] ClipNames = {"HienDan","AnDan"};
	void OnTriggerEnter2D(Collider2D col){
		Debug.Log (col.gameObject.tag);
		if (col.gameObject.tag == tag_show) {
			if (!check) {
				GetComponent<Animation>().Play(ClipNames[0]);
				check = true;
			}
		} else if (col.gameObject.tag == tag_hide) {
			if(check){
				GetComponent<Animation>().Play(ClipNames[1]);
				check = false;
			}
			
		}
		
	}
}
