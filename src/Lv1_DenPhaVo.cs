using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The broken headlight's popup. Its stages come in turn: the shards (GhepDen), the weld
/// (HoanThanh), the wipe (LauVetBan) and the paint (SonDenXe). A stage counts each of its parts
/// once; when all are in, the next stage's tool is unlocked, and after the paint the wires.
/// </summary>
public class Lv1_DenPhaVo : MonoBehaviour {

	public int numManh;
	public int numVetBan;
	public int numSon;
	public Lv1_VaChamHanXePopup[] moi_han;
	public GameObject han_xe;
	public GameObject khan_lau;
	public GameObject son;
	// The popup's tool icons: torch, cloth, paint.
	public GameObject[] icon;
	public GameObject[] day_dien;

	public static Lv1_DenPhaVo ins;
	List<int> manh = new List<int> ();
	List<int> den = new List<int> ();
	bool isHan;
	int lau;

	void Start () {
		ins = this;
	}

	void Unlock (GameObject tool, GameObject nextIcon) {
		Lv1_NhanVat.ins.Success ();
		tool.GetComponent<Collider2D> ().enabled = true;
		nextIcon.GetComponent<Animation> ().Play ("HelpScale");
	}

	public void GhepDen (int stt) {
		if (manh.Count == numManh || manh.Contains (stt)) {
			return;
		}
		manh.Add (stt);
		if (manh.Count == numManh) {
			Unlock (han_xe, icon [0]);
		} else {
			AudioManager.ins.PlayMusic ("done");
		}
	}

	/// <summary>
	/// A weld spot may report more than once in one frame (once for each of its pieces that has
	/// faded out), so the spots are counted from what they show: a spot is welded once one of its
	/// pieces has faded out.
	/// </summary>
	public void HoanThanh () {
		if (isHan) {
			return;
		}
		for (int i = 0; i < moi_han.Length; i++) {
			if (!_daHan (moi_han [i])) {
				return;
			}
		}
		isHan = true;
		iTween.ColorTo (icon [0], iTween.Hash ("a", 0.5f, "time", 0.1f));
		Unlock (khan_lau, icon [1]);
	}

	bool _daHan (Lv1_VaChamHanXePopup moi) {
		for (int i = 0; i < moi.hideObj.Length; i++) {
			if (moi.hideObj [i].GetComponent<Renderer> ().material.color.a <= 0.0f) {
				return true;
			}
		}
		return false;
	}

	public void LauVetBan () {
		if (lau == numVetBan) {
			return;
		}
		lau++;
		if (lau == numVetBan) {
			iTween.ColorTo (icon [1], iTween.Hash ("a", 0.5f, "time", 0.1f));
			Unlock (son, icon [2]);
		} else {
			AudioManager.ins.PlayMusic ("done");
		}
	}

	public void SonDenXe (int stt) {
		if (den.Count == numSon || den.Contains (stt)) {
			return;
		}
		den.Add (stt);
		if (den.Count == numSon) {
			Lv1_NhanVat.ins.Success ();
			iTween.ColorTo (icon [2], iTween.Hash ("a", 0.5f, "time", 0.1f));
			for (int i = 0; i < day_dien.Length; i++) {
				day_dien [i].GetComponent<Collider2D> ().enabled = true;
			}
		} else {
			AudioManager.ins.PlayMusic ("done");
		}
	}
}
