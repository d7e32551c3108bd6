/*
 * Finishing button for the bouquet, active only while this component is enabled. A click hides the
 * button and slides the bars and side panels off screen, then _Complete runs a timed sequence. It
 * marks task 1 complete, shows a glow, flies and shrinks the bouquet onto trans_lh_done, then
 * destroys it and plays the character's success animation and particles. Finally it re-enables the
 * next action's collider and reports to Lv10_StartGame.
 */
using UnityEngine;
using System.Collections;

public class Lv10_Button_LH_Done : MonoBehaviour {

	public GameObject bg_popup;
	public GameObject bar;
	public GameObject bar_left;
	public GameObject bar_down;
	public GameObject UI_LEFT;
	public GameObject UI_DOWN;
	public GameObject vong_sang;
	public GameObject LangHoa;
	public Transform trans_lh_done;
	public Animator nhan_vat;
	public GameObject[] particle;
	public GameObject nextAction;


	// Use this for initialization
	void Start () {
	
	}

	void OnMouseDown(){
		// Lv10_LangHoa_Item enables this component only after all four item kinds are chosen.
		if (GetComponent<Lv10_Button_LH_Done> ().enabled) {
			AudioManager.ins.PlayMusic ("ui", 0);
			gameObject.GetComponent<SpriteRenderer> ().enabled = false;
			GetComponent<Collider2D> ().enabled = false;
			iTween.MoveTo (bar, iTween.Hash ("y", -5f, "time", 0.2f, "easetype", iTween.EaseType.linear));
			iTween.MoveTo (bar_left, iTween.Hash ("x", -5f, "time", 0.2f, "easetype", iTween.EaseType.linear));
			iTween.MoveTo (bar_down, iTween.Hash ("y", -3f, "time", 0.2f, "easetype", iTween.EaseType.linear));
			iTween.MoveTo (UI_LEFT, iTween.Hash ("x", -5f, "time", 0.2f, "easetype", iTween.EaseType.linear));
			iTween.MoveTo (UI_DOWN, iTween.Hash ("y", -3f, "time", 0.2f, "easetype", iTween.EaseType.linear));
			StartCoroutine (_Complete ());
		}
	}

	IEnumerator _Complete(){
		// Marked complete first, so a later ClosePopup does not bring back the bouquet action.
		Lv10_GM_ClosePopup.ins._checkComplete (1);
		// Waits past the 0.2-second slide of the bars before showing the glow.
		yield return new WaitForSeconds (0.3f);
		AudioManager.ins.PlaySingle ("effect", 2, false);
		bg_popup.SetActive (false);
		vong_sang.SetActive (true);

		yield return new WaitForSeconds (0.5f);
		AudioManager.ins.PlayMusic ("ui", 1);
		vong_sang.SetActive (false);
		iTween.MoveTo (LangHoa, iTween.Hash ("position", trans_lh_done.position, "time", 1f, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo (LangHoa, iTween.Hash ("scale", new Vector3 (0.3f, 0.3f, 0.3f), "time", 1f, "easetype", iTween.EaseType.linear));

		// Matches the one-second move and scale, so the bouquet is destroyed as it arrives.
		yield return new WaitForSeconds (1f);
		AudioManager.ins.PlaySingle ("effect", 3, false);
		Destroy (LangHoa);
		nhan_vat.SetTrigger ("success");
		for (int i = 0; i < particle.Length; i++) {
			particle [i].SetActive (true);
		}

		yield return new WaitForSeconds (0.3f);
		// The next action was locked when the popup opened and is unlocked only at the end of the
		// sequence.
		nextAction.GetComponent<Collider2D> ().enabled = true;
		Lv10_StartGame.ins._checkComplete ();
	}
}
