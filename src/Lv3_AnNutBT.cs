/*
 * On a click, plays a UI sound, hides the help item, turns this object to 80 degrees on z over
 * half a second, and only then asks Lv3_GoiYCongThuc to run XaySinhTo.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class Lv3_AnNutBT : MonoBehaviour {
	public GameObject HelpItem;

	void Start () {
	
	}
	
	void OnMouseDown() {
		AudioManager.ins.PlayMusic ("ui", 0);
		HelpItem.SetActive (false);
		Rotation ();
	}

	private void Rotation() {
		TweenParms myTp = new TweenParms ();
		myTp.Prop ("rotation", new Vector3 (0, 0, 80));
		myTp.OnComplete (_end);
		HOTween.To (gameObject.transform, 0.5f, myTp);

	}

	private void _end() {
		Lv3_GoiYCongThuc.ins.XaySinhTo ();
	}
}
