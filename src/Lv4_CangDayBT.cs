/*
 * On click, this hides helpUI, shows helpItem, plays the "Food" clip on icon, enables
 * day_dan_hong's Animator and raises bg_pupop's sorting order to 50. It then disables its own
 * collider so the click works only once.
 */
using UnityEngine;

public class Lv4_CangDayBT : MonoBehaviour {
	public GameObject helpUI;
	public GameObject helpItem;
	public GameObject bg_pupop;
	public GameObject icon;
	public GameObject day_dan_hong;

	void OnMouseDown()
	{
		AudioManager.ins.PlayMusic ("ui", 0);
		helpUI.SetActive (false);
		helpItem.SetActive (true);
		this.gameObject.GetComponent<Collider2D> ().enabled = false;
		icon.GetComponent<Animation> ().Play ("Food");
		day_dan_hong.GetComponent<Animator> ().enabled = true;
		bg_pupop.GetComponent<SpriteRenderer> ().sortingOrder = 50;
	}
}
