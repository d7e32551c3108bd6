/*
 * On start, drops each item to local y with a bouncing 0.5 s tween, one every 0.4 s, with an
 * AudioManager call in between. After a further 0.3 s it shows hint (1, 0), plays item[0]'s
 * Animation and enables Lv4_SuaPhimDan on every item. Those components are enabled only once all
 * items have been placed.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class Lv4_HienPhimDam : MonoBehaviour {
	public GameObject[] item;
	public float y;
	private float time;

	// Use this for initialization
	void Start () {
		StartCoroutine (_Show());
	}

	IEnumerator _Show()
	{
		for (int i = 0; i < item.Length; i++) {
            iTween.MoveTo (item [i],iTween.Hash("y",y, "time", 0.5f, "islocal",true, "easetype", iTween.EaseType.easeOutBounce));
			yield return new WaitForSeconds(0.2f);
			AudioManager.ins.PlayMusic ("ui", 1);
			yield return new WaitForSeconds(0.2f);
		}
		yield return new WaitForSeconds(0.3f);
		CurHelp.ins.ShowHelpCusTom (1, 0);
		item [0].GetComponent<Animation> ().Play ();
		for (int i = 0; i < item.Length; i++) {
			item [i].GetComponent<Lv4_SuaPhimDan> ().enabled = true;
		}
	}
}
