/*
 * Holds one group of position objects, which CurHelp picks by index.
 */
using UnityEngine;

public class PosHelp : MonoBehaviour {
	public GameObject[] pos;

	public PosHelp(GameObject[] myPos)
	{
		pos = myPos;
	}
}
