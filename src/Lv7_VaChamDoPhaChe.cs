/*
 * Takes three dragged items one at a time, then runs two tap stages on this object. An item whose
 * chose is "rot" tilts and pours through RotVaoCoc; any other item spins and shrinks in through
 * DiChuyenVaoCoc. Both paths end in CheckDone, which counts arrivals. After three arrivals the
 * first tap plays the animation and fades in dung_dich_siro, and the second tap pours into coc and
 * finally enables Objcoc's collider.
 */
using UnityEngine;
using System.Collections;
// Do pha che

public class Lv7_VaChamDoPhaChe : MonoBehaviour {
	public GameObject helpItem;
	public GameObject particle_rot;
	public GameObject help_lac_binh;
	public GameObject dung_dich_siro;
	public GameObject particle_complete;
	public GameObject Objcoc;
	public GameObject[] coc;
	public GameObject particle_siro;
	public GameObject particle_done_rot_siro;
	public GameObject popup;
	public GameObject vong_sang;
	public GameObject help_nv_uong_thuoc;
	public GameObject help_do_siro_ra_coc;

	public Transform trans_up;
	public Transform trans_down;
	public Transform trans_rot_mat;
	public Transform trans_start_rot_mat;
	public Transform trans_coc;
	public Transform trans_binh_done_1;
	public Transform trans_rot_siro_ra_coc;
	public Transform trans_coc_complete;

	/* own */
	private bool isDone;
	/// <summary>
	/// The item being animated right now; set on entry and read by the coroutines, which is why
	/// isDone admits one item at a time.
	/// </summary>
	private GameObject objCol;
	/// <summary>
	/// Number of items finished; CheckDone opens the tap stage when it reaches 3.
	/// </summary>
	private int num;
	/// <summary>
	/// Set by the third arrival; sends the next tap to the first tap stage.
	/// </summary>
	private bool done_1;
	/// <summary>
	/// Set by _EndPhaSiro; sends a later tap to the pouring stage.
	/// </summary>
	private bool done_2;

	void OnTriggerEnter2D (Collider2D col) {
		// isDone blocks a second item while one is still being handled; CheckDone clears it.
		if (col.gameObject.tag == "lv7_do_pha_che" && !isDone) {
			isDone = true;
			helpItem.SetActive (false);
			objCol = col.gameObject;
			// Clears this item's flag so ShowHelp skips its hint from now on.
			Lv7_HelpKeoDoPhaChe.ins.HelpDone (objCol.GetComponent<Lv7_KeoDoPhaChe> ().stt);
			Lv7_HelpKeoDoPhaChe.ins.HideHelp ();
			// With its collider and, below, its drag script turned off, the item cannot trigger
			// again or be picked up.
			col.gameObject.GetComponent<Collider2D> ().enabled = false;
			if (objCol.GetComponent<Lv7_KeoDoPhaChe> ().chose == "rot") {
				StartCoroutine (RotVaoCoc ());
			} else {
				StartCoroutine (DiChuyenVaoCoc ());
			}
			objCol.GetComponent<Lv7_KeoDoPhaChe>().enabled = false;
		}
	}
	void OnTriggerStay2D (Collider2D col) {}

	IEnumerator DiChuyenVaoCoc() {
		AudioManager.ins.PlayMusic ("done");
		iTween.MoveTo (objCol, iTween.Hash ("position", trans_up.position, "time", 0.4f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (objCol, iTween.Hash ("rotation", new Vector3 (0f, 0f, 720), "time", 0.4f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.4f);
		iTween.MoveTo (objCol, iTween.Hash ("position", trans_down.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		// The shrink takes 0.4 seconds and the move 0.5, so the item is already at zero scale when
		// CheckDone runs.
		iTween.ScaleTo (objCol, iTween.Hash ("scale", new Vector3(0f,0f), "time", 0.4f, "easetype", iTween.EaseType.linear));
		// The coroutine ends here, and CheckDone runs 0.5 seconds later, after the move.
		Invoke ("CheckDone", 0.5f);
	}

	IEnumerator RotVaoCoc() {
		iTween.MoveTo (objCol, iTween.Hash ("position", trans_rot_mat.position, "time", 0.4f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (objCol, iTween.Hash ("rotation", new Vector3 (0f, 0f, 100), "time", 0.4f, "easetype", iTween.EaseType.linear));
		// Waits 0.5 seconds, just past the 0.4-second tilt, before the pour effects start.
		yield return new WaitForSeconds (0.5f);
		AudioManager.ins.PlaySingleLoop ("effect", 5);
		particle_rot.SetActive (true);
		// The pour lasts 2.5 seconds before _DoneRotMat tilts the item back.
		Invoke ("_DoneRotMat", 2.5f);
	}

	void _DoneRotMat() {
		AudioManager.ins.StopSingle ("effect", 5);
		AudioManager.ins.PlayMusic ("done");
		iTween.MoveTo (objCol, iTween.Hash ("position", trans_start_rot_mat.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (objCol, iTween.Hash ("rotation", new Vector3 (0f, 0f, 0f), "time", 0.5f, "easetype", iTween.EaseType.linear));
		particle_rot.SetActive (false);
		// Runs at once, so the next item can be accepted while this one is still returning.
		CheckDone ();
	}

	void CheckDone() {
		// Reopens the trigger for the next item.
		isDone = false;
		num++;
		// With three items, the first and second arrivals show the remaining hints; the third
		// hides them all and opens the tap stage.
		if (num == 3) {
			Lv7_HelpKeoDoPhaChe.ins.HideHelp ();
			// Makes this object's own polygon collider clickable, so taps reach OnMouseDown.
			GetComponent<PolygonCollider2D> ().enabled = true;
			help_lac_binh.SetActive (true);
			done_1 = true;
		} else {
			Lv7_HelpKeoDoPhaChe.ins.ShowHelp ();
		}
	}

	void OnMouseDown() {
		AudioManager.ins.PlayMusic ("ui");
		// A tap before done_1 is set only plays the ui sound.
		if (done_1) {
			done_1 = false;
			GetComponent<Collider2D> ().enabled = false;
			help_lac_binh.SetActive (false);
			GetComponent<Animator> ().enabled = true;
			// The 2.5-second fade runs past the 2-second wait in _EndPhaSiro.
			iTween.ColorTo (dung_dich_siro, iTween.Hash ("a", 1, "time", 2.5f));
			StartCoroutine (_EndPhaSiro ());
		} else if (done_2) {
			GetComponent<Collider2D> ().enabled = false;
			help_do_siro_ra_coc.SetActive (false);
			iTween.MoveTo (gameObject, iTween.Hash ("position", trans_rot_siro_ra_coc.position, "time", 1.5f, "easetype", iTween.EaseType.linear));
			iTween.RotateTo (gameObject, iTween.Hash ("rotation", new Vector3 (0f, 0f, 109f), "time", 1.5f, "easetype", iTween.EaseType.linear));
			StartCoroutine (_RotSiroRaCoc ());
		}
	}

	IEnumerator _EndPhaSiro() {
		yield return new WaitForSeconds (2f);
		// Ends the loop on effect index 11, the same index PlayAudio starts.
		StopAudio ();
		AudioManager.ins.PlayMusic ("done");
		GetComponent<Animator> ().enabled = false;
		particle_complete.SetActive (true);
		yield return new WaitForSeconds (1f);
		// Moves along x only, keeping the current height.
		iTween.MoveTo (gameObject, iTween.Hash ("x", trans_binh_done_1.position.x, "time", 0.5f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (Objcoc, iTween.Hash ("position", trans_coc.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		help_do_siro_ra_coc.SetActive (true);
		// Turns the collider back on after the first tap turned it off; done_2 sends the next tap
		// to the pouring stage.
		GetComponent<Collider2D> ().enabled = true;
		done_2 = true;
	}

	IEnumerator _RotSiroRaCoc() {
		yield return new WaitForSeconds (1.5f);
		// PlaySound
		AudioManager.ins.PlaySingleLoop ("effect", 6);
		particle_siro.SetActive (true);
		// Over 1.5 seconds coc[0] fades out while coc[1] fades in, then coc[1] gives way to
		// coc[2], giving three stages in 3 seconds; coc needs at least three entries.
		iTween.ColorTo (coc[0], iTween.Hash ("a", 0, "time", 1.5f));
		iTween.ColorTo (coc[1], iTween.Hash ("a", 1, "time", 1.5f));
		yield return new WaitForSeconds (1.5f);
		iTween.ColorTo (coc[1], iTween.Hash ("a", 0, "time", 1.5f));
		iTween.ColorTo (coc[2], iTween.Hash ("a", 1, "time", 1.5f));
		yield return new WaitForSeconds (1.5f);
		AudioManager.ins.StopSingle ("effect", 6);
		AudioManager.ins.PlayMusic ("done");
		particle_siro.SetActive (false);
		particle_done_rot_siro.SetActive (true);
		iTween.MoveTo (gameObject, iTween.Hash ("position", trans_binh_done_1.position, "time", 1.4f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (gameObject, iTween.Hash ("rotation", new Vector3 (0f, 0f, 0f), "time", 1.4f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (1.5f);
		AudioManager.ins.PlayMusic ("done");
		iTween.MoveTo (popup, iTween.Hash ("y", -4f, "time", 0.5f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (Objcoc, iTween.Hash ("position", trans_coc_complete, "time", 1f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (1f);
		AudioManager.ins.PlaySingle ("effect", 7, false);
		vong_sang.SetActive (true);
		help_nv_uong_thuoc.SetActive (true);
		// Objcoc can only be tapped once the whole pour has played.
		Objcoc.GetComponent<Collider2D> ().enabled = true;
	}

	// Audio
	public void PlayAudio() {
		// Uses effect index 11, the one StopAudio ends in _EndPhaSiro.
		AudioManager.ins.PlaySingleLoop ("effect", 11);
	}

	public void StopAudio() {
		AudioManager.ins.StopSingle ("effect", 11);
	}
}
