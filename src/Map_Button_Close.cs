using UnityEngine;

public class Map_Button_Close : MonoBehaviour {
	public GameObject settingButton;
	public GameObject[] hideObj;
	public GameObject nhan_vat;
	public AudioSource bgSound;
	public static Map_Button_Close ins;
	// Use this for initialization
	void Start () {
		// Static handle used by Map_Audio to close the intro when its clips finish.
		ins = this;
	}

	void OnMouseDown()
	{
		// Closed by hand, the intro's clips no longer close it again when they end.
		Map_Audio.ins.StopAllCoroutines ();
		CloseIntro ();
	}

	public void CloseIntro()
	{
		for (int i = 0; i < hideObj.Length; i++)
		{
			hideObj[i].SetActive(false);
		}

		// Background music plays only when the "sound" preference is 1, which is the default.
		if(PlayerPrefs.GetInt("sound",1) == 1)
		{
			bgSound.Play ();
		}
		AudioManager.ins.PlayMusic ("ui", 1);
		// Slides the character to x = 6 over half a second.
		iTween.MoveTo (nhan_vat, iTween.Hash ("x", 6, "time", 0.5f, "easetype", iTween.EaseType.linear));
		// Level buttons become tappable only once the intro is closed.
		Map_Level.ins.SetCollider ();

		settingButton.GetComponent<Collider2D> ().enabled = true;
	}
}
