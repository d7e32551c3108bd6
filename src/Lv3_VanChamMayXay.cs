/*
 * Catches "lv3_hoa_qua" objects entering the trigger and tweens each one into slot pos_icon[stt],
 * spinning it and scaling it down. After 0.6 s it hides the particle and passes that stt to
 * Lv3_GoiYCongThuc.ins.checkCongThuc. The stt and the target scale come from Lv3_KeoHoaQua when
 * present (scale 0.55, and that component is then disabled), or otherwise from Lv3_GotXongBT
 * (scale 0.25).
 */
using UnityEngine;
using System.Collections;

public class Lv3_VanChamMayXay : MonoBehaviour {
	public GameObject particle;
	public Transform[] pos_icon;
	private bool isDone;
	private int k;
	private Vector3 scale = new Vector3(0.55f,0.55f,0.55f);

	void OnTriggerEnter2D (Collider2D col) {
		if(col.gameObject.tag == "lv3_hoa_qua")
		{
			if(col.gameObject.GetComponent<Lv3_KeoHoaQua>()!=null)
			{
                AudioManager.ins.PlaySingle("effect", 0, false);
				k = col.gameObject.GetComponent<Lv3_KeoHoaQua>().stt;
				// The scale field keeps whatever the previous contact set, so it is reset here
				// rather than relying on its initializer.
				scale = new Vector3(0.55f,0.55f,0.55f);
				col.gameObject.GetComponent<Lv3_KeoHoaQua>().enabled = false;
			}
			else
			{
				k = col.gameObject.GetComponent<Lv3_GotXongBT>().stt;
				scale = new Vector3(0.25f,0.25f,0.25f);
			}
            iTween.MoveTo (col.gameObject,iTween.Hash("position",pos_icon [k].position, "time", 0.5f, "easetype", iTween.EaseType.linear));
            iTween.RotateTo (col.gameObject,iTween.Hash("rotation",new Vector3(0,0,720), "time", 0.5f, "easetype", iTween.EaseType.linear));
            iTween.ScaleTo (col.gameObject,iTween.Hash("scale",scale, "time", 0.6f, "easetype", iTween.EaseType.linear));
			particle.SetActive(true);
			// k is passed by value, so a later contact that overwrites the field does not change
			// the slot this coroutine reports.
			StartCoroutine(checkDone(k));
		}
	}

	IEnumerator checkDone(int k)
	{
		// Reports once the 0.6 s scale tween has finished, with this drop's own slot.
		yield return new WaitForSeconds(0.6f);
		particle.SetActive (false);
		Lv3_GoiYCongThuc.ins.checkCongThuc (k);
	}
		
	void OnTriggerStay2D (Collider2D col) {
		
	}
}
