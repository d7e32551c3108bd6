/*
 * Closes the popup by hiding the backdrop, bar, popup and its UI. It then re-enables the action's
 * collider, shows its help item and asks CurHelp to show custom help 4, 0.
 */
using UnityEngine;

public class Lv1_Button_Close : MonoBehaviour {

	public GameObject bg_popup;
	public GameObject bar;
	public GameObject action;
	public GameObject helpItem;
	public GameObject popup;
	public GameObject UI;

	void OnMouseDown(){
		bg_popup.SetActive (false);
		bar.SetActive (false);
		popup.SetActive (false);
		UI.SetActive (false);
		action.GetComponent<Collider2D> ().enabled = true;
		helpItem.SetActive (true);

		CurHelp.ins.ShowHelpCusTom (4, 0);
	}
}
