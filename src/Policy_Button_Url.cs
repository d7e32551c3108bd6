/*
 * A click opens a store search page through Application.OpenURL.
 */
using UnityEngine;

public class Policy_Button_Url : MonoBehaviour {
	void OnMouseDown()
	{
		Application.OpenURL ("market://search?q=pub:Sample+Games");
	}
}
