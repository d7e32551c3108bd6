/*
 * On the first click, this places icon at transIcon at half alpha, shows day_dan_done, fades this
 * object to full alpha and turns the particles on one after another. It then enables nextAction's
 * collider and moves the help to the UI. isDone ignores later clicks, although each click still
 * calls AudioManager.
 */
using UnityEngine;
using System.Collections;

public class Lv4_CuonDayDanBT : MonoBehaviour {
	public GameObject[] particle;
	public GameObject day_dan_done;
	public GameObject helpItem;
	public GameObject helpUI;
	public GameObject nextAction;
	public GameObject nextIcon;
	public GameObject icon;
	public Transform transIcon;
	private bool isDone;

	void OnMouseDown()
	{
		AudioManager.ins.PlayMusic ("ui", 0);
		if (!isDone) {
			float time = 0f;
			isDone = true;
			icon.SetActive (true);
			icon.transform.position = transIcon.position;
			iTween.ColorTo (icon,iTween.Hash("a",0.5f, "time", 0.1f));
			day_dan_done.SetActive (true);
			helpItem.SetActive (false);
			iTween.ColorTo (this.gameObject,iTween.Hash("a",1, "time", 1f));
			for (int i = 0; i < particle.Length; i++) {
				StartCoroutine (_waitParticle (particle [i], time));
				// The delay grows by 0.5 s per entry: with three particles they appear at 0, 0.5
				// and 1 s.
				time += 0.5f;
			}
			nextAction.GetComponent<Collider2D> ().enabled = true;
			nextIcon.GetComponent<Animation> ().Play ("HelpScale");
			helpUI.SetActive (true);
			helpUI.GetComponent<SpriteRenderer> ().enabled = false;
			ControlHelp.ins.Move ("UI", 1);
		}
	}

	IEnumerator _waitParticle(GameObject par,float time)
	{
		yield return new WaitForSeconds (time);
		par.SetActive (true);
	}
}
