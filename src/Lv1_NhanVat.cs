using UnityEngine;

/// <summary>
/// The character (tag Lv1_NhanVat). Reaching Lv1_VaChamNhanVat calls Move once, which starts the
/// level; each finished step calls Success.
/// </summary>
public class Lv1_NhanVat : MonoBehaviour {

	public static Lv1_NhanVat ins;

	void Start () {
		ins = this;
	}

	public void Move () {
		Lv1_BoiCanh.ins.NoXe ();
	}

	public void Success () {
		AudioManager.ins.HoanThanhAction ();
		gameObject.GetComponent<Animator> ().SetTrigger ("success");
	}
}
