/*
 * On Start, uses iTween with linear easing to move the object to world (0.24, 0.7) and rotate it
 * toward z 720 degrees, both over 0.5 s. Over 1 s it also scales the object down to zero.
 */
using UnityEngine;

public class EatAnimation : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
		actionEat ();
	}

	void actionEat()
	{
		iTween.MoveTo (gameObject, iTween.Hash ("position", new Vector3 (0.24F, 0.7f), "time", 0.5F,
		                                        "easetype",iTween.EaseType.linear));

		iTween.RotateTo (gameObject, iTween.Hash ("rotation", new Vector3 (0f, 0f, 720f), "time", 0.5F,
		                                         "easetype", iTween.EaseType.linear));

		iTween.ScaleTo (gameObject, iTween.Hash ("scale", new Vector3 (0f, 0f, 0f), "time", 1F,
		                                    "easetype", iTween.EaseType.linear));		
	} 

	// Update is called once per frame
	void Update () {
	
	}
}
