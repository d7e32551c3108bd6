/*
 * Exposes one particle field to the inspector; Start and Update have empty bodies.
 */
using UnityEngine;

public class Lv7_RotMatOng : MonoBehaviour {
	public GameObject particle;

	void Start () {
	}
	
	void Update () {
	
	}
}
