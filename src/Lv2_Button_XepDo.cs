/*
 * A one-time click that plays two sounds, opens Lv2_GM_Popup's popup, slides UI to x -4 over one
 * second and then deactivates this button.
 */
using UnityEngine;

public class Lv2_Button_XepDo : MonoBehaviour 
{
	public GameObject UI;

	void OnMouseDown ()
	{
		AudioManager.ins.PlayMusic("ui", 0);
		AudioManager.ins.PlaySingle ("effect", 1, true);
		GetComponent<Collider2D> ().enabled = false;
		Lv2_GM_Popup.ins.ShowPopup ();
		iTween.MoveTo (UI, iTween.Hash ("x", -4f, "time", 1f , "easetype", iTween.EaseType.linear));
		this.gameObject.SetActive (false);
	}
}
