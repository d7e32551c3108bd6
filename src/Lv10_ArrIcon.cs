/*
 * Holds one group of icons and, at the same index, the transform each icon is moved to when the
 * group rises.
 */
using UnityEngine;

public class Lv10_ArrIcon : MonoBehaviour {

	public GameObject[] icon;
	public Transform[] trans;

	public Lv10_ArrIcon(GameObject[] myIcon, Transform[] myTrans){
		icon = myIcon;
		trans = myTrans;
	}
}
