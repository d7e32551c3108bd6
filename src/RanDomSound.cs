/*
 * Repeatedly plays one of the first two clips while the sound preference, defaulting to 1, stays
 * 1.
 */
using UnityEngine;

public class RanDomSound : MonoBehaviour {
	public AudioClip[] clip;
	AudioSource sound;

	// Use this for initialization
	void Start () {
		sound = GetComponent<AudioSource>();
		PlaySound ();
	}
	
	void PlaySound(){
		if (PlayerPrefs.GetInt ("sound", 1) == 1) {
			// The upper bound is excluded, so the wait is 15 to 19 seconds.
			int rads = Random.Range (15, 20);
			Invoke ("_playSound", rads);
		}
	}
	void _playSound(){
		if (PlayerPrefs.GetInt ("sound", 1) == 1) {
			int rad = Random.Range (0, 2);
			sound.clip = clip[rad];
			sound.Play ();
			Invoke ("PlaySound", 1);
		}
	}

}
