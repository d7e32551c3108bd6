/*
 * Defines a MonoBehaviour whose Start and Update are empty.
 */
using UnityEngine;

public class MoveItem : MonoBehaviour
{
	void Start ()
    {
		
	}
	
	void Update ()
    {
		
	}
}
