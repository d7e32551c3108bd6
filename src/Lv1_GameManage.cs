using UnityEngine;

/// <summary>
/// The tool bar's keeper (its scene object is in levels 1, 2 and 7). Each changeUI marks the step
/// just finished: that step's icon in the bar fades to half alpha. The callers unlock the next
/// step themselves.
/// </summary>
public class Lv1_GameManage : MonoBehaviour {

	public GameObject[] icon;

	public static Lv1_GameManage ins;
	int num;

	void Start () {
		ins = this;
		num = 0;
	}

	public void changeUI () {
		if (num < icon.Length) {
			iTween.ColorTo (icon [num], iTween.Hash ("a", 0.5f, "time", 0.1f));
		}
		num++;
	}
}
