/*
 * Breaks down the scenery in sequence. NoXe fires the animator's no_xe trigger, and 0.3 seconds
 * later the wheels break one by one, 0.7 seconds apart, each with a sound and particle. Once the
 * last delay has passed, _Done adds smoke, the tyre mark and particle[2], and opens the item menu.
 */
using UnityEngine;
using System.Collections;

public class Lv1_BoiCanh : MonoBehaviour {

	public GameObject khoi;
	public GameObject vet_ban;
	public GameObject[] particle;
	public GameObject[] banh_xe_hong;
	public GameObject[] banh_xe_done;

	public static Lv1_BoiCanh ins;
	void Start () {
		ins = this;
	}

	public void NoXe(){
		gameObject.GetComponent<Animator> ().enabled = true;
		gameObject.GetComponent<Animator> ().SetTrigger ("no_xe");

		Invoke ("_waitXeHong",0.3f);
	}

	void _waitXeHong(){
		float time = 0;
		for (int a = 0; a < banh_xe_hong.Length; a++) {
			StartCoroutine (_NoXe (a, time));
			// Example: with two wheels they break at 0 and 0.7 seconds, and _Done runs at 1.4.
			time += 0.7f;
		}

		Invoke ("_Done",time);
	}

	IEnumerator _NoXe(int i, float time){
		yield return new WaitForSeconds (time);
		Debug.Log (i);
		AudioManager.ins.PlaySingle ("effect", 6, false);
		particle [i].SetActive (true);
		banh_xe_hong [i].SetActive (true);
		banh_xe_done [i].SetActive (false);
	}

	void _Done(){
		AudioManager.ins.AddPlayMusic ("effect", 6);
		// particle needs at least three entries, and with three or more wheels this one is already
		// shown by a wheel.
		particle [2].SetActive (true);
		vet_ban.SetActive (true);
		khoi.SetActive (true);
		Lv1_ShowItemMenu.ins.ShowMenu ();
	}

	// Update is called once per frame
	void Update () {
	
	}

}
