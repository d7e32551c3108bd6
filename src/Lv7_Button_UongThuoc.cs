/*
 * Plays the last step of level 7 on tap. The item moves to pos_uong_thuoc and tilts while two
 * dd_siro objects cross-fade and the character plays its triggers, then it drops away.
 * _CompleteLv7 then calls EffectComplete, shows the popup with its tick and raises the saved lv
 * value to 8. From tap to tick takes 1.5 + 2.5 + 1.5 + 2 = 7.5 seconds.
 */
using UnityEngine;
using System.Collections;
// UongThuoc

public class Lv7_Button_UongThuoc : MonoBehaviour {
	public Animator nhan_vat;
	public GameObject tick;
	public GameObject bg_pupop;
	public GameObject[] dd_siro;
	public Transform pos_uong_thuoc;
	public GameObject particle;
	public GameObject vong_sang;
	public GameObject helpItem;

	void OnMouseDown() {
		GetComponent<Collider2D> ().enabled = false;
		AudioManager.ins.PlayMusic ("ui");
		helpItem.SetActive (false);
		vong_sang.SetActive (false);
		bg_pupop.SetActive (false);
		iTween.MoveTo (gameObject, iTween.Hash ("position", pos_uong_thuoc.position, "time", 1.5f, "easetype", iTween.EaseType.linear));
		StartCoroutine (_UongThuoc ());
	}

	IEnumerator _UongThuoc() {
		// Waits out the 1.5-second move started in OnMouseDown.
		yield return new WaitForSeconds (1.5f);
		nhan_vat.SetTrigger ("noi");
		AudioManager.ins.PlaySingleLoop ("effect", 8);
		iTween.RotateTo (gameObject, iTween.Hash ("rotation", new Vector3 (0, 0, -52f), "time", 0.5f, "easetype", iTween.EaseType.linear));
		iTween.ColorTo (dd_siro [0], iTween.Hash ("a", 255, "time", 2.5f));
		iTween.ColorTo (dd_siro [1], iTween.Hash ("a", 1, "time", 2.5f));
		yield return new WaitForSeconds (2.5f);
		AudioManager.ins.StopSingle ("effect", 8);
		AudioManager.ins.PlayMusic ("done");
		nhan_vat.SetTrigger ("cuoi");
		particle.SetActive (true);
		iTween.MoveTo (gameObject, iTween.Hash ("y", -5f, "time", 2.5f, "easetype", iTween.EaseType.linear));
		StartCoroutine (_CompleteLv7 ());
	}

	IEnumerator _CompleteLv7 () {
		yield return new WaitForSeconds (1.5f);
		EffectComplete.ins.Complete ();
		yield return new WaitForSeconds (2f);
		bg_pupop.SetActive (true);
		tick.SetActive (true);
		// Only ever raises progress: a stored lv of 9 stays 9, while 7, or the default of 0 when
		// the key is missing, becomes 8.
		if (PlayerPrefs.GetInt("lv") < 8) {
			PlayerPrefs.SetInt ("lv", 8);
			PlayerPrefs.Save ();
		}
	}
}
