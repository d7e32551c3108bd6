/*
 * After 1.5 seconds, activates each item in turn at half-second steps with a sound, then unlocks
 * activeObj and starts the first help.
 */
using UnityEngine;
using System.Collections;

public class ShowItem : MonoBehaviour {
	public float time;
	public GameObject activeObj;
	public GameObject[] item;
	int num;
	// Use this for initialization
	void Start () {
		StartCoroutine (_Show());
	}
	IEnumerator _Show(){
		yield return new WaitForSeconds(1.5f);
		for(int i=0;i<item.Length;i++){
			AudioManager.ins.PlaySingle ("ui",6,false);
		item[i].SetActive(true);
		num ++;
		// With an empty item array the loop never runs, and activeObj's collider stays as it was.
		if(num == item.Length){
			activeObj.GetComponent<Collider2D>().enabled = true;
			item[0].GetComponent<Animation>().Play("HelpItem_1");
			CurHelp.ins.ShowHelp(0,0);
		}
		yield return new WaitForSeconds(0.5f);
		}
	}
}
