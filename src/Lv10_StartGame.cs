using UnityEngine;

/// <summary>
/// Level 10's manager: the trophy and the basket unlock the judges, the judges unlock the camera,
/// and the photo ends the level.
/// </summary>
public class Lv10_StartGame : MonoBehaviour {

	public GameObject giam_khao;
	public Animator[] ani_giam_khao;
	public GameObject chup_anh;
	public GameObject bg_popup;
	public GameObject tick;
	int num;

	public static Lv10_StartGame ins;
	void Start(){
		ins = this;
	}

	/// <summary>
	/// Called once by the trophy (Lv10_GM_GhepCup) and once by the basket (Lv10_Button_LH_Done);
	/// the second call unlocks the judges.
	/// </summary>
	public void _checkComplete(){
		num++;
		if (num == 2) {
			giam_khao.GetComponent<Collider2D> ().enabled = true;
			giam_khao.GetComponent<Lv10_Button_GiamKhao> ().helpItem.SetActive (true);
		}
	}

	public void ChamDiem(){
		for (int i = 0; i < ani_giam_khao.Length; i++) {
			ani_giam_khao [i].SetTrigger ("success");
		}
		AudioManager.ins.HoanThanhAction ();
		chup_anh.GetComponent<Collider2D> ().enabled = true;
	}

	/// <summary>
	/// Level 10 is the last on the map, so no "lv" is stored.
	/// </summary>
	public void _ShowDone(){
		EffectComplete.ins.Complete ();
		bg_popup.SetActive (true);
		tick.SetActive (true);
	}
}
