/*
 * Receives clicks on its collider but does nothing with them.
 */
using UnityEngine;

public class Replay : MonoBehaviour {

	void OnMouseDown(){
		
		
		
	}
}
