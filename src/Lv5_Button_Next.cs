/*
 * Fades itself to full alpha on start; the first click switches to the photo card scene, and any
 * later click loads the Loading scene with nextLevel queued.
 */
using UnityEngine;

public class Lv5_Button_Next : MonoBehaviour {
	public string nextLevel;
	public int lv;
	private bool isActive = false;
	
	void Start () {
		_checkLevel();
	}
	
	void OnMouseDown () {
		if(!isActive){
			isActive = true;
			Lv5_GM_ChuyenCanh.ins.CanhLamAnhThe();
		}
		else{
			MyAdsManager.levelToLoad = nextLevel;
			Application.LoadLevel("Loading");
		}
	}

	void _checkLevel(){
		iTween.ColorTo(gameObject,iTween.Hash("a",1f,"time",0.1f));
	}
}
