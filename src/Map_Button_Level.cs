/*
 * A click plays UI sound 0, stores scene for the loader and opens the Loading scene.
 */
using UnityEngine;

public class Map_Button_Level : MonoBehaviour {
	public string scene; 

	void OnMouseDown()
	{
		AudioManager.ins.PlayMusic ("ui", 0);
		MyAdsManager.levelToLoad = scene;
		Application.LoadLevel("Loading");
	}
}
