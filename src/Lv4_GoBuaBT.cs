/*
 * On click, this hides helpUI, shows hint (5, 0) through CurHelp and activates action_bua. It
 * fades action_bua in over 1.5 s while icon_bua fades out, then disables its own collider so it
 * responds only once.
 */
using UnityEngine;

public class Lv4_GoBuaBT : MonoBehaviour {
	public GameObject action_bua;
	public GameObject icon_bua;
	public GameObject helpUI;
	public GameObject helpItem;

	void OnMouseDown()
	{
		AudioManager.ins.PlayMusic ("ui", 0);
		helpUI.SetActive (false);
		helpItem.SetActive (true);
		CurHelp.ins.ShowHelpCusTom (5, 0);
		action_bua.SetActive (true);
		icon_bua.GetComponent<Animation> ().Play ("Food");
        iTween.ColorTo (icon_bua,iTween.Hash("a",0, "time", 1.5f));
        iTween.ColorTo (action_bua, iTween.Hash ("a", 1, "time", 1.5f));
		this.gameObject.GetComponent<Collider2D> ().enabled = false;
	}
}
