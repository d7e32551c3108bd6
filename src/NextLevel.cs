/*
 * Clicking loads nextScene directly, without the Loading scene and its ads.
 */
using UnityEngine;

public class NextLevel : MonoBehaviour {

	public bool isShowAds = false;
	public string nextScene;
	
	void OnMouseDown(){
		
			
			Application.LoadLevel(nextScene);
		
	}
	
}
