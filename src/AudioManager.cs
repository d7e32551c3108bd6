/*
 * Plays game sounds through the static ins, set in Awake. Callers pass a category string and an
 * index. checkType reads the "sound" preference (default 1) and, when it is on, stores the
 * matching clip in the shared clip field. The caller then hands that clip to the music source, the
 * effect source or a new temporary source. Because clip is shared and only checkType sets it, each
 * play method calls checkType just before using it.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {

	public AudioSource effectSource;
	public AudioSource musicSource;
	public AudioSource khendepSource;
	public AudioClip[] action_complete;
	public AudioClip[] audio_ui;
	public AudioClip[] action_nho;
	public AudioClip[] effect;

	public AudioClip[] khen_dep;

	public static AudioManager ins = null;

	void Awake () {
		ins = this;
	}

	public bool clipFound;


	// Update is called once per frame
	void Update () {

	}

	AudioClip clip;

	public void PlayMusic(string type, int i = 0)
	{
		if(checkType(type,i))
		{
			musicSource.clip = clip;
			musicSource.loop = false;
			musicSource.Play();
		}
	}

	public void PlayMusicLoop(string type, int i)
	{
		if(checkType(type,i))
		{
			musicSource.clip = clip;
			musicSource.loop = true;
			musicSource.Play();
		}
	}

	public void PlaySingle(string type, int i, bool loop = false)
	{
		if(checkType(type,i))
		{
			// When loop is true, the clip starts only if the effect source is idle, so repeated
			// calls don't cut off a sound already playing. The source is still set not to loop.
			if(loop)
			{
				if(!effectSource.isPlaying)
				{
					effectSource.clip = clip;
					effectSource.loop = false;
					effectSource.Play();
				}
			}else
			{
				effectSource.clip = clip;
				effectSource.loop = false;
				effectSource.Play();
			}

		}
	}

	public void PlaySingleLoop(string type, int i)
	{
		if(checkType(type,i))
		{
			effectSource.clip = clip;
			effectSource.loop = true;
			effectSource.Play();
		}
	}

	public void StopSingle(string type, int i)
	{
		if(checkType(type,i))
		{
			effectSource.clip = clip;
			effectSource.loop = true;
			effectSource.Stop();
		}
	}

	/// <summary>
	/// Returns false only when sound is off. An unknown type still returns true and keeps whatever
	/// clip the previous call stored. An index outside the chosen array throws.
	/// </summary>
	private bool checkType(string type, int i)
	{

		if(PlayerPrefs.GetInt("sound", 1) != 1){return false;}
		switch (type) {
			case "done":
				clip = action_nho [i];
				break;
			case "complete":
				clip = action_complete [i];
				break;
		case "ui":
			clip = audio_ui[i];
			break;
		case "effect":
			clip = effect[i];
			break;
		}
		
			return true;
	}

	public void HoanThanhAction()
	{
		if(PlayerPrefs.GetInt("sound",1) == 1)
		{
			// With int bounds Random.Range excludes the upper one, so rd is always a valid index.
			int rd = Random.Range(0, action_complete.Length);
			PlayMusic("complete", rd);
		}
	}

	public void KhenDepAction()
	{
		if(PlayerPrefs.GetInt("sound",1) == 1)
		{
			int rd = Random.Range(0, khen_dep.Length);
			khendepSource.clip = khen_dep [rd];
			khendepSource.loop = false;
			khendepSource.Play();
		}
	}

	public void AddPlayMusic(string type, int i)
	{
		if(checkType(type,i))
		{
			// Each call adds a new AudioSource, so clips can overlap; it is removed once its clip ends.
			AudioSource audio = gameObject.AddComponent<AudioSource>();
			audio.clip = clip;
			audio.loop = false;
			audio.Play();
			Destroy(audio, clip.length);
		}
	}
}
