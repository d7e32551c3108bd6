/*
 * Component that only stores one serialized integer, stt.
 */
using UnityEngine;

public class STT : MonoBehaviour {
	public int stt;
}
