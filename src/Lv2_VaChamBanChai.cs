/*
 * Runs two steps on one trigger area: first with the object tagged lv2_ban_chai, then with
 * lv2_coc_nuoc. While the first object touches, particles show and the animator plays "nherang".
 * Staying in contact adds up time until that object is sent away, and _DoneBanChai brings the cup
 * in and enables its drag. When the cup enters, _DoneCocNuoc tips it, plays "xucmieng", swaps its
 * sprite, sends it off and calls _Complete, which unlocks the next action. isDone gates both steps
 * and is cleared between them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Lv2_VaChamBanChai : MonoBehaviour {

	public GameObject icon_banchai;
	public GameObject icon;
	public GameObject nextAction;
	public GameObject nextIcon;
	public GameObject particle_done;
	public Animator animator;
	public GameObject helpItem;
	public GameObject particle;
	public GameObject helpItemCocNuoc;
	public GameObject coc_nuoc;
	public GameObject par_coc_nuoc;
	public Sprite coc_nuoc_done;
	public Transform[] trans_coc_nuoc;

	bool isDone;
	/// <summary>
	/// Each OnTriggerStay2D call adds 0.03, so the step ends after more than 100 calls (3 / 0.03).
	/// It is never reset, so contact from several separate drags adds up.
	/// </summary>
	float time;

	void OnTriggerEnter2D(Collider2D col){
		if (col.gameObject.tag == "lv2_ban_chai" && !isDone) {
			particle.SetActive (true);
			helpItem.SetActive (false);
			// The trigger is set only when the animator is not already in that state, so repeated
			// entries do not restart it.
			if (!animator.GetCurrentAnimatorStateInfo (0).IsName ("nherang")) {
				animator.SetTrigger ("nherang");
			}
			AudioManager.ins.PlaySingle ("effect", 3, false);
		} else if (col.gameObject.tag == "lv2_coc_nuoc" && !isDone) {
			// The cup's drag script is turned off before the coroutine takes over its movement.
			col.gameObject.GetComponent<Lv2_KeoCocNuoc> ().enabled = false;
			StartCoroutine (_DoneCocNuoc ());
		}
	}

	void OnTriggerStay2D(Collider2D col){
		if (col.gameObject.tag == "lv2_ban_chai" && !isDone) {
			time += 0.03f;
			if (time > 3) {
				// Setting isDone blocks both the enter and stay branches, so this block runs once.
				isDone = true;
				particle.SetActive (false);
				particle_done.SetActive (true);
				col.gameObject.GetComponent<Lv2_KeoBanChai> ().enabled = false;
				iTween.MoveTo (
					col.gameObject,
					iTween.Hash (
						"x", 6f,
						"time", 1f,
						"easetype", iTween.EaseType.linear
					)
				);
				AudioManager.ins.StopSingle ("effect", 3);
				StartCoroutine (_DoneBanChai ());
			}
		}
	}

	void OnTriggerExit2D(Collider2D col){
		particle.SetActive (false);
		// This runs on every exit, whatever the tag, and returns the animator to "idle" 1.3 s
		// later.
		StartCoroutine (_changeTrigger ());
		if (col.gameObject.tag == "lv2_ban_chai") {
			AudioManager.ins.StopSingle ("effect", 3);
		}
	}

	IEnumerator _changeTrigger(){
		yield return new WaitForSeconds (1.3f);
		animator.SetTrigger ("idle");
	}

	IEnumerator _DoneCocNuoc(){
		// trans_coc_nuoc needs at least two entries: index 0 is where the cup waits and index 1 is
		// where it tips.
		iTween.MoveTo(
			coc_nuoc,
			iTween.Hash(
				"position", trans_coc_nuoc [1].position,
				"time", 0.5f,
				"easetype", iTween.EaseType.linear
			)
		);
		iTween.RotateTo(
			coc_nuoc,
			iTween.Hash(
				"rotation", new Vector3(0f, 0f, 40f),
				"time", 1f,
				"easetype", iTween.EaseType.linear
			)
		);
		// The move takes 0.5 s and the tilt 1 s, so this wait lets both finish before the loop
		// sound and "xucmieng" begin.
		yield return new WaitForSeconds (1f);
		AudioManager.ins.PlaySingleLoop ("effect", 8);
		animator.SetTrigger ("xucmieng");
		yield return new WaitForSeconds (2f);
		AudioManager.ins.StopSingle ("effect", 8);
		par_coc_nuoc.SetActive (true);
		coc_nuoc.GetComponent<SpriteRenderer> ().sprite = coc_nuoc_done;
		iTween.MoveTo(
			coc_nuoc,
			iTween.Hash(
				"x", 9,
				"time", 0.5f,
				"easetype", iTween.EaseType.linear
			)
		);
		iTween.RotateTo(
			coc_nuoc,
			iTween.Hash(
				"rotation", new Vector3(0f, 0f, 0f),
				"time", 0.3f,
				"easetype", iTween.EaseType.linear
			)
		);
		// This waits only for the 0.3 s return rotation, so the 0.5 s move may still be running
		// when _Complete is called.
		yield return new WaitForSeconds (0.3f);
		_Complete ();
	}

	IEnumerator _DoneBanChai(){
		AudioManager.ins.PlayMusic ("done", 0);
		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo(
			coc_nuoc,
			iTween.Hash(
				"position", trans_coc_nuoc[0].position,
				"time", 0.8f,
				"easetype", iTween.EaseType.easeInOutBounce
			)
		);
		yield return new WaitForSeconds (0.8f);
		icon_banchai.SetActive (true);
		// A time of 0 applies the half alpha at once.
		iTween.ColorTo (
			icon_banchai,
			iTween.Hash (
				"a", 0.5f,
				"time", 0f
			)
		);
		AudioManager.ins.PlayMusic ("ui", 2);
		// Cleared again so the cup's trigger passes the !isDone check in OnTriggerEnter2D; not
		// before, as the brush still touches the mouth while it flies off.
		isDone = false;
		coc_nuoc.GetComponent<Lv2_KeoCocNuoc>().enabled = true;
		helpItemCocNuoc.SetActive (true);
	}

	void _Complete(){
		Destroy (icon);
		AudioManager.ins.StopSingle ("effect", 3);
		AudioManager.ins.PlaySingle ("done", 0, false);
		AudioManager.ins.HoanThanhAction ();
		nextIcon.GetComponent<Animation> ().Play ();
		// The next action becomes clickable only now, through its circle collider, while its icon
		// animates as a hint.
		nextAction.GetComponent<CircleCollider2D> ().enabled = true;
		Lv1_GameManage.ins.changeUI ();
		StartCoroutine (_changeStatus ());
	}

	IEnumerator _changeStatus(){
		// The "cuoi" trigger holds for 2 s, then the animator returns to "idle".
		animator.SetTrigger ("cuoi");
		yield return new WaitForSeconds (2f);
		animator.SetTrigger ("idle");
	}
}
