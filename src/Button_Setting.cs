/*
 * Toggles a row of buttons. One click slides every entry of button to this object's x, and the
 * next click slides them back to x = -5. The entries move one every 0.2 seconds, each with a ui
 * sound.
 */
using UnityEngine;
using System.Collections;

public class Button_Setting : MonoBehaviour {

	public GameObject[] button;
	private bool isActive = false;


	void OnMouseDown(){

		if(isActive == false){
					StartCoroutine("ShowButton");
		} else{
					StartCoroutine("HideButton");
		}

	}
	
	IEnumerator ShowButton(){
		// isActive flips as soon as the coroutine starts, so the next click picks the opposite
		// direction even while the stagger is still running.
		isActive = true;
		for(int i = 0 ; i < button.Length ; i++){
			AudioManager.ins.PlayMusic("ui",1);
			// Only x is tweened; each button keeps its y and z.
			iTween.MoveTo(button[i],iTween.Hash("x",transform.position.x,"time",0.2f,"easetype",iTween.EaseType.easeInOutBounce));
			yield return new WaitForSeconds(0.2f);

		}
	}

	IEnumerator HideButton(){
		isActive = false;
		for(int i = 0 ; i < button.Length ; i++){
			AudioManager.ins.PlayMusic("ui",1);
			iTween.MoveTo(button[i],iTween.Hash("x",-5,"time",0.2f,"easetype",iTween.EaseType.easeInOutBounce));
			yield return new WaitForSeconds(0.2f);
		}
	}
}
