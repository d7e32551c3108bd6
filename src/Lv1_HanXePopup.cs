using UnityEngine;

/// <summary>
/// The headlight popup's torch (tag lv1_binh_han_popup). Lv1_VaChamHanXePopup turns its flame on
/// and off; showHelp brings back the weld hint when the torch leaves an unfinished weld.
/// </summary>
public class Lv1_HanXePopup : CanHold
{
	public GameObject fire;
	public GameObject help;

	public static Lv1_HanXePopup ins;

	public override void Prepare () {
		ins = this;
	}

	public void Fire (bool on, bool showHelp) {
		fire.SetActive (on);
		if (showHelp) {
			help.SetActive (true);
		}
	}
}
