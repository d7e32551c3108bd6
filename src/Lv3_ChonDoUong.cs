/*
 * Runs a drink-serving round: a character is picked, a dialog bubble appears at that character's
 * position with a hint, and the unserved drinks become clickable. A successful serve marks that
 * drink, plays the success reaction, then either picks the next character after 0.8 seconds or,
 * after two wins, shows the completion popup and saves level 4.
 */
using UnityEngine;
using System.Collections;

public class Lv3_ChonDoUong : MonoBehaviour{
	public GameObject Dialog;

	public	GameObject	icon;

	public	Sprite[]	icon_sp;
	
	public GameObject[] posDialog;

	public	GameObject[]	nhan_vat;

	public	GameObject[]	mon_an;

	public	Animator[] ani_nhanvat;

	public GameObject[] nuoc_uong;

	public GameObject bg_popup;

	public GameObject tick;

	public static Lv3_ChonDoUong ins;

	public bool isAction;

	/// <summary>
	/// One flag per drink, so nuoc_uong must hold no more than two entries.
	/// </summary>
	private bool[] checkUongNuoc = new bool[2];

	private int cur_nv;

	private int	old_nv;
	
	private int	cur_f;
	
	/// <summary>
	/// Characters and foods not yet picked; entries are removed once chosen so none repeats.
	/// </summary>
	private ArrayList myAL_NV = new ArrayList ();
	
	private ArrayList myAL_food = new ArrayList ();
	
	private bool	isOne;
	
	private int		k_nv;
	
	private int		k_f;

	private int num_win;

	private int start = 100;

	// Use this for initialization
	void Start () {
		isOne = false;
		ins = this;

		myAL_NV.Add(0);myAL_NV.Add(1);myAL_NV.Add(2);myAL_NV.Add(3);
		myAL_food.Add(0);myAL_food.Add(1);
	}

	// Random kí tự in Dialog
	public void RandomDoUong() {
		// The first call picks a random character; while the list still holds 0 to 3 in order,
		// IndexOf returns the rolled value itself, so a roll of 2 gives index 2. Later calls take
		// the first remaining entry.
		if (!isOne) {
			isOne = true;
			k_nv = myAL_NV.IndexOf(Random.Range(0,4));
			k_f = myAL_food.IndexOf(Random.Range(0,1));
			cur_nv = k_nv;
			cur_f = k_f;
		} else {
			cur_nv = 0;
			cur_f = 0;
			k_nv = myAL_NV.IndexOf(myAL_NV[cur_nv]);
			k_f = myAL_food.IndexOf(myAL_food[cur_nv]);
		}

		// Keeps the character's number rather than its list index, because that entry is removed
		// below.
		old_nv = (int)myAL_NV [cur_nv];

		for (int i = 0; i < nuoc_uong.Length; i++) {
			// Drinks already served stay disabled.
			if (!checkUongNuoc[i]) {
				nuoc_uong[i].GetComponent<Collider2D>().enabled = true;
			}
		}
		
		CurHelp.ins.ShowHelp (6, (int)myAL_food[cur_f]);

		start--;
		AudioManager.ins.PlaySingle ("effect", 3, false);

		Dialog.transform.position = posDialog [old_nv].transform.position;
		Dialog.SetActive (true);
		icon.GetComponent<Animation>().Play();

		myAL_NV.RemoveAt (k_nv);
		myAL_food.RemoveAt (k_f);

		
	}

	public int getNhanVat() {
		isAction = true;
		return old_nv;
	}

	public void RunAnimation() {
		ani_nhanvat [old_nv].SetTrigger ("eat");
	}

	public void CheckSuccess(int stt) {
		num_win++;
		checkUongNuoc [stt] = true;
		isAction = false;
		ani_nhanvat [old_nv].SetTrigger ("success");

		AudioManager.ins.PlayMusic ("done", 0);
		AudioManager.ins.HoanThanhAction ();

		if (num_win == 2) {
			EffectComplete.ins.Complete();
			StartCoroutine(_waitCompleteLv2());
			
		} else {
			StartCoroutine (_waitGoiDoUong());
		}
	}

	private IEnumerator _waitCompleteLv2() {
		yield return new WaitForSeconds(1);
		AudioManager.ins.PlaySingle ("effect", 2, false);
		bg_popup.SetActive (true);
		tick.SetActive (true);
		// Only raises the saved level, never lowers it.
		if (PlayerPrefs.GetInt ("lv") < 4) {
			PlayerPrefs.SetInt("lv", 4);
			PlayerPrefs.Save();
		}
	}
	
	private IEnumerator _waitGoiDoUong() {
		for (int i = 0; i < nuoc_uong.Length; i++) {
			nuoc_uong [i].GetComponent<Collider2D> ().enabled = false;
		}
		yield return new WaitForSeconds(0.8f);
		RandomDoUong();
	}
}
