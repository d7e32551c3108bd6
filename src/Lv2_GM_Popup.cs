/*
 * Runs a popup sorting game. ShowPopup slides in the two bars and then each icon in turn with a
 * sound, and only then enables the item colliders so items can be dropped. Each accepted drop
 * calls _checkComplete with its slot index. On the sixth call it plays the completion effects, and
 * _end slides the bars out, shows a light effect, brings the popup back with a tick and raises the
 * saved "lv" value to at least 3. Before that, _checkHelp animates the first icon whose slot is
 * still open. The static ins lets the drag and drop scripts reach the popup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Lv2_GM_Popup : MonoBehaviour {

	public GameObject bg_popup;
	public GameObject bar;
	public GameObject bar_duoi;
	public GameObject[] icon;
	public GameObject[] item;
	public GameObject[] particle;
	public GameObject anh_sang;
	public GameObject tick;
	public GameObject[] hideObj;
	public Transform trans_bar;
	public Transform trans_bar_duoi;
	public Transform[] trans_icon;
	/// <summary>
	/// Assigned in Start, so scripts calling through it before Start has run find it unset.
	/// </summary>
	public static Lv2_GM_Popup ins;

	/// <summary>
	/// Counts _checkComplete calls. Completion fires when the count reaches exactly 6, whatever the
	/// lengths of icon or item.
	/// </summary>
	int num = 0;
	/// <summary>
	/// Marks filled slots by stt. Its size of 6 limits stt to 0–5, and _checkHelp reads it up to
	/// icon.Length, so icon may hold at most 6 entries.
	/// </summary>
	bool[] isHelp = new bool[6];

	// Use this for initialization
	void Start () {
		ins = this;
	}

	public void ShowPopup(){
		StartCoroutine(_ShowPopup());
	}

	IEnumerator _ShowPopup(){
		bg_popup.SetActive(true);
		AudioManager.ins.PlayMusic("ui", 1);
		iTween.MoveTo(
			bar,
			iTween.Hash(
				"position",
				trans_bar.position,
				"time",
				0.5f,
				"easetype",
				iTween.EaseType.linear
			)
		);

		yield return new WaitForSeconds(0.5f);

		AudioManager.ins.PlayMusic("ui", 1);
		iTween.MoveTo(
			bar_duoi,
			iTween.Hash(
				"position",
				trans_bar_duoi.position,
				"time",
				0.5f,
				"easetype",
				iTween.EaseType.linear
			)
		);

		yield return new WaitForSeconds(0.5f);

		for (int i = 0; i < hideObj.Length; i++) {
			hideObj[i].SetActive(true);
		}

		// trans_icon needs at least as many entries as icon. Each icon takes 0.5 s: a 0.2 s bounce
		// move, then a sound and 0.3 s more.
		for (int i = 0; i < icon.Length; i++) {
			iTween.MoveTo(
				icon[i],
				iTween.Hash(
					"position",
					trans_icon[i].position,
					"time",
					0.2f,
					"easetype",
					iTween.EaseType.easeOutBounce
				)
			);

			yield return new WaitForSeconds(0.2f);
			AudioManager.ins.PlayMusic("ui", 1);
			yield return new WaitForSeconds(0.3f);
		}

		yield return new WaitForSeconds(0.2f);
		// The hint starts on icon 0, and items become droppable only after the whole intro has
		// finished.
		icon [0].GetComponent<Animation> ().Play ();
		for (int i = 0; i < item.Length; i++) {
			item [i].GetComponent<Collider2D> ().enabled = true;
		}
	}

	public void _checkComplete(int stt){
		num++;
		// isHelp is not updated on the sixth call because no further hint is needed.
		if (num == 6) {
			AudioManager.ins.PlaySingle ("done", 0, false);
			AudioManager.ins.HoanThanhAction ();
			for (int i = 0; i < particle.Length; i++) {
				particle [i].SetActive (true);
			}
			StartCoroutine (_end ());
		} else {
			AudioManager.ins.PlayMusic ("done", 0);
			isHelp [stt] = true;
			_checkHelp ();
		}
	}

	public void _checkHelp(){
		for (int i = 0; i < icon.Length; i++) {
			// The hint goes to the first unfinished slot in index order. For example, with slots 0
			// and 2 done, icon 1 plays.
			if (!isHelp [i]) {
				icon [i].GetComponent<Animation> ().Play ();
				break;
			}
		}
	}

	IEnumerator _end(){
		AudioManager.ins.PlaySingle ("effect", 5, true);
		iTween.MoveTo(
			bar_duoi,
			iTween.Hash(
				"y",
				-4f,
				"time",
				1f,
				"easetype",
				iTween.EaseType.linear
			)
		);

		yield return new WaitForSeconds(0.8f);

		AudioManager.ins.PlaySingle ("effect", 5, true);
		iTween.MoveTo(
			bar,
			iTween.Hash(
				"y",
				-5f,
				"time",
				1f,
				"easetype",
				iTween.EaseType.linear
			)
		);

		yield return new WaitForSeconds(1f);
		bg_popup.SetActive (false);
		anh_sang.SetActive (true);

		yield return new WaitForSeconds(2.5f);
		for (int i = 0; i < hideObj.Length; i++) {
			hideObj[i].SetActive(false);
		}
		AudioManager.ins.PlaySingle ("effect", 2, true);
		anh_sang.SetActive (false);
		bg_popup.SetActive (true);
		tick.SetActive (true);
		// This only raises the stored level, so a higher saved value is kept.
		if(PlayerPrefs.GetInt("lv")<3) {
			PlayerPrefs.SetInt ("lv", 3);
			PlayerPrefs.Save ();
		}
	}
}
