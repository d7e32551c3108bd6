/*
 * Moves this object to pHelp[curArr].pos[curPos]. The three Show methods differ only in rotation:
 * ShowHelp keeps it, the Lv3 variant tilts to 20 degrees, and ShowHelpCusTom copies the target's z
 * angle.
 */
using UnityEngine;

public class CurHelp : MonoBehaviour {

	public PosHelp[] pHelp;

	private int curArray;

	private GameObject[] curPosObj;

	public static CurHelp ins;
	// Use this for initialization
	void Start () {
		ins = this;
		curArray = 0;
	}

	public void ShowHelp(int curArr, int curPos)
	{
		curPosObj = pHelp [curArr].pos;
		gameObject.transform.position = curPosObj[curPos].transform.position;
	}


	public void ShowHelpPopupLv3(int curArr, int curPos)
	{
		curPosObj = pHelp [curArr].pos;
		transform.localRotation = Quaternion.Euler (0, 0, 20);
		gameObject.transform.position = curPosObj[curPos].transform.position;
	}

	public void ShowHelpCusTom(int curArr, int curPos ){
		curPosObj = pHelp [curArr].pos;
		transform.localRotation = Quaternion.Euler (0, 0, curPosObj[curPos].transform.eulerAngles.z);
		gameObject.transform.position = curPosObj[curPos].transform.position;
	}
	// Update is called once per frame
	void Update () {
	
	}
}
