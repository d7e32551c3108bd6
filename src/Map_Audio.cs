using UnityEngine;
using System.Collections;

public class Map_Audio : MonoBehaviour {

	public AudioClip[] audioIntro;
	public AudioSource bgSound;
	AudioSource audio;
	public static Map_Audio ins;
	// Use this for initialization
	void Start () {
		ins = this;
		audio = GetComponent<AudioSource> ();
		StartCoroutine (_playSound ());
	}
	
	IEnumerator _playSound()
	{
		PlaySound (0);
		// The second clip starts only after the first clip's full length; both array entries must
		// exist.
		yield return new WaitForSeconds (audioIntro [0].length);
		PlaySound (1);
		yield return new WaitForSeconds (audioIntro[1].length);
		// Closing the intro here also enables level colliders, so taps are blocked until both
		// clips end.
		Map_Button_Close.ins.CloseIntro ();
		// As in CloseIntro, the music plays only while the "sound" preference is on.
		if(PlayerPrefs.GetInt("sound",1) == 1)
			bgSound.Play();
	}
	void PlaySound(int i)
	{
		audio.clip = audioIntro [i];
		audio.loop = false;
		audio.Play ();
	}
}
