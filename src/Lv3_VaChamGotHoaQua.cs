/*
 * Each "lv3_gothoaqua" contact lowers this Image's fillAmount by 0.1. It also spawns a copy of the
 * "GotQua" resource at the contact point, and that copy is destroyed after 1.5 s. Once fillAmount
 * is at or below zero, the particle is shown and Lv3_GM_GotHoaQua.ins.CheckSuccess is called, and
 * isDone then ignores further contacts.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Lv3_VaChamGotHoaQua : MonoBehaviour {
	public GameObject particle;
	public GameObject chon_hoa_qua;
	public GameObject helpItem;
	public GameObject helpGotQua;
	private GameObject gotqua; 
	private bool isDone;
    public GameObject[] hideObj;

	void OnTriggerEnter2D (Collider2D col) {
		if(col.gameObject.tag == "lv3_gothoaqua" && !isDone)
		{
			AudioManager.ins.PlaySingle ("effect", 1, false);
			this.gameObject.GetComponent<Image> ().fillAmount -= 0.1f;
			gotqua = Resources.Load("GotQua") as GameObject;
			// The loaded prefab is positioned before Instantiate, so the copy appears where the
			// colliding object is.
			gotqua.transform.position = col.gameObject.transform.position;
			GameObject copy = Instantiate(gotqua);
			Destroy (copy, 1.5f);

			if (this.gameObject.GetComponent<Image> ().fillAmount <= 0) 
			{
				isDone = true;
				particle.SetActive (true);
				Lv3_GM_GotHoaQua.ins.CheckSuccess ();
			}
		}
	}

	IEnumerator HideParticle()
	{
		yield return new WaitForSeconds (1.5f);
		particle.SetActive (false);
	}
}
