/*
 * While a collider tagged lv7_khan_lau stays in the trigger, every objHihe object fades out a
 * little. As soon as the loop finds one with zero alpha, the step completes. Completion plays the
 * sound, character trigger and particle, sends the cloth away with its drag script off, and
 * unlocks the next step.
 */
using UnityEngine;

public class Lv7_VaChamGiotNuoc : MonoBehaviour {
	public Animator nhan_vat;
	public GameObject helpControl;
	public GameObject helpItem;
	public GameObject icon;
	public GameObject particle;
	public GameObject[] objHihe;
	public GameObject nextIcon;
	public GameObject nextAction;
	private bool isDone;
	void OnTriggerEnter2D (Collider2D col) {
		// Runs for any collider that enters; the tag is checked only in OnTriggerStay2D.
		AudioManager.ins.PlaySingle ("effect", 4, true);
		helpItem.SetActive (false);
	}

	void OnTriggerStay2D (Collider2D col) {
		if (col.gameObject.tag == "lv7_khan_lau" && !isDone) {
			for (int i = 0; i < objHihe.Length; i++) {
				Renderer ren = objHihe [i].GetComponent<Renderer> ();
				if (ren.material.color.a <= 0f && !isDone) {
					isDone = true;
					Complete (col.gameObject);
					break;
				}
				Color col1 = ren.material.color;
				// Alpha drops by 0.007 per stay callback, so an object starting at 1 needs about
				// 143 callbacks (1 / 0.007) to reach zero.
				col1.a -= 0.007f;
				ren.material.color = col1;
			}
		}
	}

	void Complete(GameObject col) {
		AudioManager.ins.PlaySingle ("done", 0, false);
		AudioManager.ins.HoanThanhAction ();
		nhan_vat.SetTrigger ("cuoi");
		particle.SetActive (true);
		// Turns off the cloth's drag script before sliding it to x 10.
		col.GetComponent<Lv7_KeoKhanLau> ().enabled = false;
		iTween.MoveTo (col, iTween.Hash ("x", 10f, "time", 0.5f, "easetype", iTween.EaseType.linear));
		icon.SetActive (true);
		iTween.ColorTo (icon, iTween.Hash ("a", 0.5f, "time", 1f));
		nextIcon.GetComponent<Animation> ().Play ();
		nextAction.GetComponent<Collider2D> ().enabled = true;
		helpControl.SetActive (true);
		ControlHelp.ins.Move ("UI", 1);
	}
}
