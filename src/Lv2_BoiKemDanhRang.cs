/*
 * Plays a two-step level sequence around ban_chai, kem_danh_rang, nap_kem_danh_rang and kem.
 * ShowKemDanhRang, reached through the static ins, slides ban_chai and kem_danh_rang to their
 * first positions and then enables this object's collider. Clicking the object runs the longer
 * animation, which ends by destroying ban_chai and enabling the icon, help UI, particle and
 * nextAction's collider. Each step waits with WaitForSeconds for the tween it has just started.
 */
using UnityEngine;
using System.Collections;

public class Lv2_BoiKemDanhRang : MonoBehaviour 
{
	public GameObject helpUI;
	public GameObject helpItem;
	public GameObject hideIcon;
	public GameObject icon;
	public GameObject nextAction;
	public GameObject particle;
	public GameObject ban_chai;
	public GameObject kem_danh_rang;
	public GameObject kem;
	public GameObject nap_kem_danh_rang;

	public Transform[] pos_ban_chai;
	public Transform[] pos_kem;
	public Transform trans_nap_kem_dr;

	public static Lv2_BoiKemDanhRang ins;

	void Start ()
	{
		// ins is set in Start, so Lv2_Button_TuypDanhRang can call ShowKemDanhRang only after this
		// Start has run.
		ins = this;
	}

	void OnMouseDown()
	{
		AudioManager.ins.PlayMusic ("ui", 0);
		// Disabling the collider first keeps a second click from starting the coroutine again.
		GetComponent<Collider2D> ().enabled = false;
		StartCoroutine ("BoiKemDanhRang");
	}

	public void ShowKemDanhRang()
	{
		StartCoroutine ("_ShowKemDanhRang");
	}

	IEnumerator _ShowKemDanhRang()
	{
		iTween.MoveTo (ban_chai, iTween.Hash ("position", pos_ban_chai [0].position, "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce));
		yield return new WaitForSeconds (0.3f);
		AudioManager.ins.PlayMusic ("ui", 2);
		iTween.MoveTo (kem_danh_rang, iTween.Hash ("position", pos_kem [0].position, "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce));
		yield return new WaitForSeconds (0.7f);
		AudioManager.ins.PlayMusic ("ui", 2);
		helpItem.SetActive (true);
		// The collider opens only after both items are in place, so the longer sequence cannot
		// start during setup.
		GetComponent<Collider2D> ().enabled = true;
	}

	IEnumerator BoiKemDanhRang()
	{
		helpItem.SetActive (false);
		iTween.MoveTo (nap_kem_danh_rang, iTween.Hash ("position", trans_nap_kem_dr.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.5f);
		// nap_kem_danh_rang fades out only after it has reached trans_nap_kem_dr.
		iTween.ColorTo (nap_kem_danh_rang, iTween.Hash ("a", 0, "time", 0.4f));
		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo (kem_danh_rang, iTween.Hash ("position", pos_kem [1].position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.5f);
		AudioManager.ins.PlaySingle ("effect", 0, false);
		iTween.MoveTo (kem_danh_rang, iTween.Hash ("position", pos_kem [2].position, "time", 1f, "easetype", iTween.EaseType.linear));
		// kem fades in over the same second that kem_danh_rang moves to pos_kem[2].
		iTween.ColorTo (kem, iTween.Hash ("a", 255, "time", 1f));
		yield return new WaitForSeconds (1);
		iTween.MoveTo (kem_danh_rang, iTween.Hash ("position", pos_kem [0].position, "time", 1f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (1);
		AudioManager.ins.PlaySingle ("effect", 1, false);
		// x 4 is in local space, relative to kem_danh_rang's parent, while ban_chai moves to
		// pos_ban_chai[1] in world space.
		iTween.MoveTo (kem_danh_rang, iTween.Hash ("x", 4f, "time", 0.5f, "easetype", iTween.EaseType.linear, "isLocal", true));
		iTween.MoveTo (ban_chai, iTween.Hash ("position", pos_ban_chai [1].position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.5f);
		AudioManager.ins.PlaySingle ("effect", 2, false);
		// ban_chai is destroyed here, so ShowKemDanhRang must not run again after this sequence.
		Destroy (ban_chai);
		hideIcon.SetActive (false);
		helpUI.SetActive (true);
		icon.SetActive (true);
		icon.GetComponent<Animation> ().Play ();
		nextAction.GetComponent<Collider2D> ().enabled = true;
		particle.SetActive (true);
	}
}
