using UnityEngine;
using System.Collections;

public class Lv10_LangHoa_GM : MonoBehaviour {
	public GameObject hop_duoi;
	public Transform trans_hop_duoi;
	public Lv10_ArrIcon[] arrIcon;

	/// <summary>
	/// -1 means no group has risen yet; otherwise it holds the index of the raised or rising group.
	/// </summary>
	private int oldSTT = -1;

	public static Lv10_LangHoa_GM ins;
	void Start(){
		ins = this;
	}

	/// <summary>
	/// The first call slides the lower box in before raising; later calls lower the current group
	/// first.
	/// </summary>
	public void callIconUp(int i){
		// A tap while a group is still moving takes over from it.
		StopAllCoroutines ();
		if (oldSTT == -1) {
			StartCoroutine (MoveUp (i));
		} else {
			StartCoroutine (MoveDownUp (i));
		}
	}

	IEnumerator MoveUp(int i){
		if (oldSTT == -1) {
			iTween.MoveTo (hop_duoi, iTween.Hash ("position", trans_hop_duoi.position, "time", 0.1f, "easetype", iTween.EaseType.linear));
		}
		// Set before the icons rise, so a tap meanwhile lowers this group.
		oldSTT = i;

		yield return new WaitForSeconds (0.1f);
		for (int k = 0; k < arrIcon [i].icon.Length; k++) {
			iTween.MoveTo (arrIcon [i].icon [k], iTween.Hash ("position", arrIcon [i].trans [k].position, "time", 0.2f, "easetype", iTween.EaseType.easeOutBounce));
			yield return new WaitForSeconds (0.16f);
		}
	}

	/// <summary>
	/// With 4 icons, lowering takes 4 × 0.07 + 0.1 = 0.38 s before the new group rises.
	/// </summary>
	IEnumerator MoveDownUp(int i){
		Debug.Log (oldSTT);
		for (int k = 0; k < arrIcon [oldSTT].icon.Length; k++) {
			iTween.MoveTo (arrIcon [oldSTT].icon [k], iTween.Hash ("y", -3f, "time", 0.1f, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds (0.07f);
		}
		yield return new WaitForSeconds (0.1f);
		StartCoroutine (MoveUp (i));
	}
}
