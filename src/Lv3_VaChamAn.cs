/*
 * Handles 2D trigger contacts on this target. A "lv3_doan" object whose Lv3_ChonMonAn stt equals
 * this stt is tweened onto this position, spun and shrunk to zero, and after 1.3 s it is hidden
 * and Lv3_MonAn.ins.CheckSuccess is called. A "lv3_do_uong" object has UongNuoc called on it
 * instead. isDoneMonAn blocks new matches until the coroutine clears it.
 */
using UnityEngine;
using System.Collections;

public class Lv3_VaChamAn : MonoBehaviour {
	public GameObject particle;
	public int stt;
	private Lv3_ChonMonAn chon_mon_an;
	private bool isDoneMonAn;

	void OnTriggerEnter2D (Collider2D col) {
		if(col.gameObject.tag == "lv3_doan" && !isDoneMonAn)
		{
			chon_mon_an = col.gameObject.GetComponent<Lv3_ChonMonAn>();
			if(chon_mon_an.stt == stt)
			{
				AudioManager.ins.PlaySingle ("effect", 7, false);
				// Set before the tweens start, so a second matching object that enters during the
				// 1.3 s wait is ignored and chon_mon_an is not replaced.
				isDoneMonAn = true;
				Lv3_MonAn.ins.RunAnimation ();
                chon_mon_an.enabled = false;
                iTween.MoveTo (col.gameObject,iTween.Hash("position",this.gameObject.transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
                iTween.RotateTo (col.gameObject,iTween.Hash("rotation",new Vector3(0,0,720), "time", 0.5f, "easetype", iTween.EaseType.linear));
                iTween.ScaleTo (col.gameObject,iTween.Hash("scale",new Vector3(0,0,0), "time", 1f, "easetype", iTween.EaseType.linear));
				particle.SetActive(true);
				StartCoroutine(checkDone());
			}
		}
		else if(col.gameObject.tag == "lv3_do_uong")
		{
			col.gameObject.GetComponent<Lv3_UongNuoc>().UongNuoc();
		}
	}

	IEnumerator checkDone()
	{
		// The 1.3 s wait outlasts the 1 s scale tween, so the object is already at zero scale when
		// it is deactivated.
		yield return new WaitForSeconds(1.3f);
		chon_mon_an.gameObject.SetActive(false);
		particle.SetActive (false);
		isDoneMonAn = false;
		Lv3_MonAn.ins.CheckSuccess();
	}

	void OnTriggerStay2D (Collider2D col) {
		
	}
}
