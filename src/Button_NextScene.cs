/*
 * On click, plays the object's Animation and, 0.5 s later, hides hideObj and shows showObj. It
 * then loads scene once showObj's AudioSource clip has had time to play.
 */
using UnityEngine;

public class Button_NextScene : MonoBehaviour {

	public GameObject[] hideObj;

	public GameObject showObj;

	public string scene;

	void OnMouseDown()
	{
		GetComponent<Animation> ().Play ();
	   Invoke ("_ShowDef", 0.5f);
	} 

	public void _ShowDef()
	{
		for(int i = 0; i < hideObj.Length; i++)
		{
			hideObj[i].SetActive (false);
		}

		showObj.SetActive (true);
		Invoke ("_nextScene", showObj.GetComponent<AudioSource> ().clip.length);
	}

	void _nextScene()
	{
		Application.LoadLevel (scene);
	}
}
