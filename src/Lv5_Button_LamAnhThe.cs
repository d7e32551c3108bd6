/*
 * On click, hides the tick, item panel and help hint, disables its own collider so it fires once,
 * and switches to the photo card scene.
 */
using UnityEngine;

public class Lv5_Button_LamAnhThe : MonoBehaviour {
	public GameObject helpItem;
	public GameObject tickDone;
	public GameObject UiItem;

	void OnMouseDown () {
		tickDone.SetActive(false);
		UiItem.SetActive(false);
		AudioManager.ins.PlayMusic("ui",0);
		helpItem.SetActive(false);
		GetComponent<Collider2D>().enabled = false;
		Lv5_GM_ChuyenCanh.ins.CanhLamAnhThe();
	}
}
