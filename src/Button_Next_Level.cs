/*
 * Sends the player to the Loading scene and hands nextLevel over in MyAdsManager.levelToLoad. It
 * reacts only after Start has enabled the button and faded it to full alpha.
 */
using UnityEngine;

public class Button_Next_Level : MonoBehaviour {

	public string nextLevel;
	public int lv;
	private bool isActive = false;
	
	// Use this for initialization
	void Start () {
		_checkLevel();
	}
	
	void OnMouseDown(){
		if(isActive){
			MyAdsManager.levelToLoad	= nextLevel;
			Application.LoadLevel("Loading");

		}
	}

	void _checkLevel(){
		isActive = true;
		iTween.ColorTo(gameObject,iTween.Hash("a",1f,"time",0.1f));
	}
}
