/*
 * Runs a timed chain on one tap. The object moves to trans_do, plays its animation clip, rotates
 * upright, returns to trans_back, then shows helpItem[0] and enables nextAction's collider. Each
 * step is scheduled with Invoke using the length of the tween or clip before it, so changing a
 * tween time means changing the matching Invoke delay.
 */
using UnityEngine;
// Da

public class Lv7_Button_BatDa : MonoBehaviour {
	public GameObject[] helpItem;
	public GameObject nextAction;

	/* Lat da */
	public Transform trans_do;
	public Transform trans_back;
	void OnMouseDown() {
		AudioManager.ins.PlayMusic ("ui");
		GetComponent<Collider2D> ().enabled = false;
		iTween.MoveTo (gameObject, iTween.Hash ("position", trans_do.position, "time", 1f, "easetype", iTween.EaseType.linear));
		helpItem [1].SetActive (false);
		// The 1-second delay matches the 1-second move above.
		Invoke ("_DoDaVaoTui", 1f);
	}

	void _DoDaVaoTui() {
		GetComponent<Animator> ().enabled = true;
		Animator anim = gameObject.GetComponent<Animator>();
		RuntimeAnimatorController ac = anim.runtimeAnimatorController;
		// Only the first clip on the controller sets the wait, so with several clips only index 0
		// counts.
		float _tg = ac.animationClips[0].length;
		Invoke ("_DoneDoDa1", _tg);
	}

	void _DoneDoDa1() {
		StopAudio ();
		GetComponent<Animator>().enabled = false;
		iTween.RotateTo (gameObject, iTween.Hash ("rotation", new Vector3 (0, 0, 0), "time", 0.5f, "easetype", iTween.EaseType.linear));
		Invoke ("_DoneDoDa2", 0.5f);
	}

	void _DoneDoDa2() {
		iTween.MoveTo (gameObject, iTween.Hash ("position", trans_back.position, "time", 1f, "easetype", iTween.EaseType.linear));
		Invoke ("_Complete", 1f);
	}

	void _Complete() {
		helpItem [0].SetActive (true);
		nextAction.GetComponent<Collider2D> ().enabled = true;
	}

	// audio
	public void PlayAudio() {
		AudioManager.ins.PlaySingleLoop ("effect", 10);
	}
	public void StopAudio() {
		AudioManager.ins.StopSingle ("effect", 10);
	}
}
