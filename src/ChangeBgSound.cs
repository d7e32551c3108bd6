/*
 * Swaps the object's AudioSource to clip and plays it, via the static ins set in Start, only when
 * the "sound" preference is 1.
 */
using UnityEngine;

public class ChangeBgSound : MonoBehaviour {

	public AudioClip clip;

	AudioSource sound;

	public static ChangeBgSound ins;

	// Use this for initialization
	void Start ()
	{
		sound = GetComponent<AudioSource> ();
		ins = this;
	}
	
	public void Change()
	{
		if(PlayerPrefs.GetInt("sound",1) == 1)
		{
			sound.clip = clip;
			sound.Play();
		}
	}
}
