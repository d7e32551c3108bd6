/*
 * Loops this sprite vertically without end: it tweens from a start height to an end height in 1.5
 * seconds, hides, waits 0.5 seconds, snaps back to the start height and repeats while the object
 * stays active, so each cycle takes 2 seconds.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class Lv1_HelpGotHoaQua : MonoBehaviour {
	public Transform[] pos_move_1;

	public Transform[] pos_move_2;

	public static Lv1_HelpGotHoaQua ins;

	private float cur_pos_start;
	
	private float cur_pos_end;

	private float time;

	private bool isChange;


	void Start () {
		ins = this;
		// Move(0) must run before _start, since the first tween reads cur_pos_end.
		Move(0);
		_start ();
	}

	void _start() {
		TweenParms myTp = new TweenParms ();
		myTp.Prop ("position", new Vector3 (transform.position.x, cur_pos_end, transform.position.z));
		myTp.OnComplete (_end);
		HOTween.To (gameObject.transform, 1.5f, myTp);
	}

	void _end() {
		gameObject.GetComponent<SpriteRenderer>().enabled = false;
		if (gameObject.active) {
			StartCoroutine (_wait ());
		}
	}

	private IEnumerator _wait() {
		yield return new WaitForSeconds(0.5f);
		if (gameObject.active) {
			gameObject.GetComponent<SpriteRenderer> ().enabled = true;
			transform.position = new Vector3 (transform.position.x, cur_pos_start, transform.position.z);
			_start ();
		}
	}

	/// <summary>
	/// Only the y of each point is used, and a call takes effect at the next reset and tween, not
	/// on the tween already running.
	/// </summary>
	public void Move(int i) {
		if (i == 0) {
			cur_pos_start = pos_move_1[0].position.y;
			
			cur_pos_end = pos_move_1[1].position.y;
		} else {
			cur_pos_start = pos_move_2[0].position.y;
			
			cur_pos_end = pos_move_2[1].position.y;
		}
	}
}
