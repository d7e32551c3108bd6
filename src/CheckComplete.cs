/*
 * Each click calls TestComplete on the next level's singleton, 1 to 5 in turn. From the sixth
 * click on, lv keeps rising but nothing is called.
 */
using UnityEngine;

public class CheckComplete : MonoBehaviour {

	private int lv = 1;
	void OnMouseDown()
	{
			Debug.Log ("OK");
		switch (lv) {
		case 1:
			Lv1_XitNuoc.ins.TestComplete();
			break;
		case 2:
			Lv1_XaBong.ins.TestComplete();
			break;
		case 3:
			Lv1_BomXeBT.ins.TestComplete();
			break;
		case 4:
			Lv1_HanXe.ins.TestComplete();
			break;
		case 5:
			Lv1_Son.ins.TestComplete();
			break;
		case 6:
			break;
		case 7:
			break;
		}
		lv++;
	}
}
