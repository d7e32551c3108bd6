/*
 * A one-time click that dims this object to half alpha, hides helpUI and asks
 * Lv2_BoiKemDanhRang.ins to bring in its items.
 */
using UnityEngine;

public class Lv2_Button_TuypDanhRang : MonoBehaviour 
{
	public GameObject helpUI;

	void OnMouseDown()
	{
		GetComponent<Collider2D> ().enabled = false;
		Renderer r = GetComponent<Renderer> ();
		Color c = r.material.color;
		c.a = 0.5f;
		r.material.color = c;
		helpUI.SetActive (false);
		AudioManager.ins.PlayMusic ("ui", 0);
		Lv2_BoiKemDanhRang.ins.ShowKemDanhRang ();
	}
}
