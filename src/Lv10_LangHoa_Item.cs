/*
 * Applies bouquet choices. ChangeItem shows option stt of the chosen item kind, hides the other
 * options and spawns a two-second copy of that kind's particle at the option. Then, 0.3 seconds
 * later, _CheckDone drops the kind from the pending list. If kinds remain, it highlights and
 * unlocks the icon of the first one; otherwise it turns the tick into the finishing button.
 */
using UnityEngine;
using System.Collections;

public class Lv10_LangHoa_Item : MonoBehaviour {

	public GameObject[] GiayGoi;
	public GameObject[] HoaNen;
	public GameObject[] BangDuy;
	public GameObject[] Hoa;
	public GameObject[] particle;
	public GameObject[] icon;
	public GameObject tickDone;
	public Sprite spTickDone;

	GameObject[] obj;
	int curLH;
	/// <summary>
	/// Pending item kinds as numbers 0 to 3, compared with (int)LH_ITEM values.
	/// </summary>
	System.Collections.ArrayList myAL = new System.Collections.ArrayList ();
	public static Lv10_LangHoa_Item ins;
	void Start(){
		ins = this;
		myAL.Add (0);
		myAL.Add (1);
		myAL.Add (2);
		myAL.Add (3);
	}

	public void ChangeItem(LH_ITEM lh, int stt){
		AudioManager.ins.PlayMusic ("done", 0);
		curLH = (int)lh;
		switch (lh) {
		case LH_ITEM.GiayGoi: 
			obj = GiayGoi;
			break;
		case LH_ITEM.HoaNen: 
			obj = HoaNen;
			break;
		case LH_ITEM.BangDuy: 
			obj = BangDuy;
			break;
		case LH_ITEM.Hoa: 
			obj = Hoa;
			break;
		}
		for (int a = 0; a < obj.Length; a++) {
			obj [a].SetActive (false);
		}
		obj [stt].SetActive (true);
		// The template particle is moved first, so the copy spawns at the chosen option.
		particle[(int)lh].transform.position =obj [stt].transform.position ;
		GameObject particleCopy = Instantiate (particle [(int)lh]);
		Destroy (particleCopy, 2f);

		Invoke ("_CheckDone",0.3f);
	}

	void _CheckDone(){
		// Removing a kind already gone leaves the list unchanged. Example: after kinds 0 and 2 are
		// chosen, {1, 3} remain, so icon[1] is highlighted.
		myAL.Remove (curLH);
		if (myAL.Count > 0) {
			icon [(int)myAL [0]].GetComponent<Animation> ().Play ("HelpScale");
			icon [(int)myAL [0]].GetComponent<Collider2D> ().enabled = true;
		} else {
			// The tick stops closing the popup and becomes Lv10_Button_LH_Done, with the done
			// sprite, its animator and a live collider.
			tickDone.GetComponent<Lv10_Button_Close_Popup> ().enabled = false;
			tickDone.GetComponent<Lv10_Button_LH_Done> ().enabled = true;
			tickDone.GetComponent<SpriteRenderer> ().sprite = spTickDone;
			tickDone.GetComponent<Animator> ().enabled = true;
			tickDone.GetComponent<Collider2D> ().enabled = true;
		}
	}
}
