/*
 * Shows the finish stars one by one at half-second steps, with sao3 left to chance, and loads
 * scenes either directly or through Loading.
 */
using UnityEngine;
using System.Collections;

public class PanelFinish : MonoBehaviour {
	public GameObject sao3,sao1,sao2;

	// Use this for initialization
	void Start () {
		StartCoroutine (DelayTime ());
			
	}

	public void nextLevel(string scene){
		MyAdsManager.levelToLoad = scene;
		Application.LoadLevel ("Loading");
	}
	
	IEnumerator DelayTime()
	{
		yield return new WaitForSeconds(0.5f);
		sao1.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		sao2.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		// Integer Range gives 0 to 4, so sao3 appears three times in five.
		int rad = Random.Range (0,5);
		if(rad >= 2)
			sao3.SetActive(true);

	}
	
	public void NextScene(string scene){
		Application.LoadLevel (scene);
	}
}
