/*
 * On click, this hides every listed button and its own sprite. It then renders the active camera
 * into the render texture and copies the pixels into a new sprite on the first child of
 * objectToShow. Next it shows that child and the frame, and after four seconds asks Lv10_StartGame
 * to show the done state.
 */
using UnityEngine;
using System.Collections;

public class Lv10_Button_ChupAnh : MonoBehaviour {
	public Camera activeCamera;
	public RenderTexture rt;
	public GameObject objectToShow;
	public GameObject Frame;
	public GameObject[] listbutton;

	// Use this for initialization
	void Start () {
		Frame.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnMouseDown(){
		AudioManager.ins.PlaySingle ("effect", 5, false);
		// The buttons and this sprite are hidden before takePicture, so they are already off when
		// the camera renders.
		for (int a = 0; a < listbutton.Length; a++) {
			listbutton [a].SetActive (false);
		}
		GetComponent<SpriteRenderer> ().enabled = false;
		takePicture ();
		objectToShow.transform.GetChild (0).gameObject.SetActive (true);
		Frame.SetActive (true);
		StartCoroutine (_Complete());
	}

	void takePicture(){
		activeCamera.targetTexture = rt;
		activeCamera.Render ();
		// ReadPixels reads from whichever render texture is active, so rt must be made active
		// before the read.
		RenderTexture.active = rt;
		Texture2D tex = new Texture2D (rt.width, rt.height);
		tex.ReadPixels (new Rect (0, 0, rt.width, rt.height), 0, 0);
		// Apply uploads the read pixels to the texture so the sprite made from it shows them.
		tex.Apply ();
		// Both are reset so the camera draws to the screen again and later reads do not hit rt.
		activeCamera.targetTexture = null;
		RenderTexture.active = null;
		objectToShow.transform.GetChild (0).GetComponent<SpriteRenderer> ().sprite = Sprite.Create (tex, new Rect (0, 0, rt.width, rt.height), new Vector2 (0.5f, 0.5f));
	}

	IEnumerator _Complete(){
		yield return new WaitForSeconds (4f);
		Lv10_StartGame.ins._ShowDone();
	}
}
