/*
 * On click, this opens bg_popup, popup and UI, hides helpItem and turns on helpUI's sprite. It
 * then hides this object and disables its collider so it is clicked only once.
 */
using UnityEngine;

public class Lv4_ChonNhacCu : MonoBehaviour {
	public GameObject helpUI;
	public GameObject helpItem;
	public GameObject bg_popup;
	public GameObject popup;
	public GameObject UI;

	void OnMouseDown()
	{
        AudioManager.ins.PlayMusic ("ui", 0);
		bg_popup.SetActive (true);
		popup.SetActive (true);
		UI.SetActive (true);
		helpItem.SetActive (false);
		helpUI.GetComponent<SpriteRenderer> ().enabled = true;
		this.gameObject.GetComponent<Collider2D> ().enabled = false;
		this.gameObject.GetComponent<SpriteRenderer> ().enabled = false;
	}
}
