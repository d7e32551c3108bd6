/*
 * StartGame is called through the static ins, which is set in Start. It slides bar to trans_bar
 * and then each icon to local x 0, 0.4 seconds apart, each with a ui sound. Half a second after
 * the last icon it shows helpUI and enables and animates iconNext, so the player can continue only
 * after the whole bar is in.
 */
using UnityEngine;
using System.Collections;

public class Lv2_Show_UI : MonoBehaviour 
{

	public GameObject iconNext;
	public GameObject helpUI;
	public GameObject bar;
	public GameObject[] icon;
	public Transform trans_bar;

	public static Lv2_Show_UI ins;

	void Start ()
	{
		ins = this;
	}

	public void StartGame()
	{
		StartCoroutine ("ShowBar");
	}

	IEnumerator ShowBar()
	{
		iTween.MoveTo (bar, iTween.Hash ("position", trans_bar.position, "time", 0.4f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.4f);
		for(int i = 0 ; i < icon.Length ; i++){
			AudioManager.ins.PlayMusic("ui",1);
			iTween.MoveTo(icon[i],iTween.Hash("x",0,"time", 0.4f, "easetype", iTween.EaseType.easeInOutBounce, "isLocal", true));
			yield return new WaitForSeconds(0.4f);
		}
		yield return new WaitForSeconds(0.5f);
		helpUI.SetActive(true);
		iconNext.GetComponent<Collider2D> ().enabled = true;
		iconNext.GetComponent<Animation> ().Play ();
	}
}
