/*
 * Clicking loads the Loading scene with Map queued as the scene to load after it.
 */
using UnityEngine;

public class Home_Button_Play : MonoBehaviour {

	
	void OnMouseDown(){
		MyAdsManager.levelToLoad = "Map";
		Application.LoadLevel("Loading");
	}
	
}
