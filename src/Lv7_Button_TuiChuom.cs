/*
 * On tap, hides help and icon and brings tui_chuom to full scale at trans_tui_chuom. After 0.5
 * seconds it is replaced by tui_chuom_done, helpItem is shown and nextAction becomes clickable.
 */
using UnityEngine;
// DungChat

public class Lv7_Button_TuiChuom : MonoBehaviour {
	public GameObject helpControl;
	public GameObject helpItem;
	public GameObject icon;
	public GameObject tui_chuom;
	public GameObject tui_chuom_done;
	public Transform trans_tui_chuom;

	/* Next */
	public GameObject nextAction;

	void OnMouseDown() {
		AudioManager.ins.PlayMusic ("ui");
		GetComponent<Collider2D>().enabled = false;
		helpControl.SetActive (false);
		icon.SetActive (false);
		iTween.ColorTo (tui_chuom, iTween.Hash ("a", 255, "time", 0.1f));
		iTween.ScaleTo (tui_chuom, iTween.Hash ("scale", new Vector3 (1f, 1f, 1f), "time", 0.4f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (tui_chuom, iTween.Hash ("position", trans_tui_chuom.position, "time", 0.4f, "easetype", iTween.EaseType.linear));
		// Half a second lets the 0.4-second tweens finish before tui_chuom is destroyed.
		Invoke ("_showHelp", 0.5f);
	}
	void _showHelp() {
		helpItem.SetActive (true);
		tui_chuom_done.SetActive (true);
		nextAction.GetComponent<Collider2D> ().enabled = true;
		Destroy (tui_chuom);
	}
}
