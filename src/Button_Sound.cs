/*
 * Keeps the background music, the main camera's AudioListener and this button's sprite in step
 * with the PlayerPrefs key sound, where 1 is on, 0 is off and the default is 1. Start applies the
 * stored value, and each click flips it, saves it and applies it again.
 */
using UnityEngine;

public class Button_Sound : MonoBehaviour {

	public AudioSource bg_sound;

	public Sprite[] sp;

	private bool isActive = false;
	
	// Use this for initialization
	void Start () {
		_LoadSound();
	}

	void OnMouseDown(){

		_activveSound();
	}
	
	void _activveSound(){

		// isActive is rebuilt from the stored value, so the branch below inverts it: a stored 1
		// writes 0 and mutes.
		if(PlayerPrefs.GetInt("sound",1) == 1){
			isActive = false;
		} else{	
			isActive = true;
		}
		

		if(!isActive){
			isActive = true;
			Camera.main.GetComponent<AudioListener>().enabled = false;
			PlayerPrefs.SetInt("sound",0);
		} else{
			isActive = false;
			Camera.main.GetComponent<AudioListener>().enabled = true;
			PlayerPrefs.SetInt("sound",1);
		}
		PlayerPrefs.Save();
		_LoadSound();



	}

	void _LoadSound(){

		if(PlayerPrefs.GetInt("sound",1) == 1){
			bg_sound.Play();
			Camera.main.GetComponent<AudioListener>().enabled = true;
			// sp[0] is shown while sound is 1 and sp[1] otherwise, so sp needs at least two
			// entries.
			gameObject.GetComponent<SpriteRenderer>().sprite = sp[0];
		} else{	
			bg_sound.Stop();
			Camera.main.GetComponent<AudioListener>().enabled = false;
			gameObject.GetComponent<SpriteRenderer>().sprite = sp[1];
		}
	}
}
