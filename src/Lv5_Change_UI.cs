/*
 * Swaps between an outfit panel and an item panel. Change slides the outfit panel out and the item
 * panel in, then shows only the content list trans[stt] and attaches it to the scroll view; PreUI
 * slides both panels back. Both run as coroutines whose short waits stagger the sounds and tweens.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI.Extensions;
using UnityEngine.UI;

public class Lv5_Change_UI : MonoBehaviour {

	public GameObject bt_done;
	public GameObject UI_TrangPhuc;
	public GameObject UI_Item;
	public GameObject scrollItem;
	public Transform transTrangPhuc;
	public Transform transItem;
	public RectTransform[] trans;
	
	public static Lv5_Change_UI ins;

	void Start () {
		ins = this;
	}

	public void Change(int stt){
		AudioManager.ins.PlayMusic("ui",0);
		StartCoroutine(MoveUI(stt));
	}

	public void PreUI(){
		StartCoroutine(_PreUI());
	}

	IEnumerator MoveUI(int stt){
		iTween.MoveTo(UI_TrangPhuc,iTween.Hash("x",-550f,"time",0.5f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(0.1f);
		AudioManager.ins.PlaySingle("effect",0,false);
		yield return new WaitForSeconds(0.1f);
		iTween.MoveTo(UI_Item,iTween.Hash("position",transItem.position,"time",0.5f,"easetype",iTween.EaseType.easeInOutBack));
		yield return new WaitForSeconds(0.5f);
		// stt must be a valid index into trans; every other list is hidden.
		for(int i = 0; i < trans.Length; i++){
			if(i == stt){
				trans[i].gameObject.SetActive(true);
			}
			else{
				trans[i].gameObject.SetActive(false);
			}
		}
		// The content is repointed before ScrollSnap is reset, so the snap acts on the list just
		// made visible.
		scrollItem.GetComponent<ScrollRect>().content = trans[stt];
		scrollItem.GetComponent<ScrollSnap>().ResetCroll();
		int cur = scrollItem.GetComponent<ScrollSnap>().CurrentPage();
		// Two forward steps and then two back steps, spaced by waits, animate the list; with
		// enough pages this ends on the page the reset left.
		scrollItem.GetComponent<ScrollSnap>().NextScreen();
		yield return new WaitForSeconds(0.1f);
		scrollItem.GetComponent<ScrollSnap>().NextScreen();
		yield return new WaitForSeconds(0.5f);
		scrollItem.GetComponent<ScrollSnap>().PreviousScreen();
		yield return new WaitForSeconds(0.1f);
		scrollItem.GetComponent<ScrollSnap>().PreviousScreen();
	}

	IEnumerator _PreUI(){
		iTween.MoveTo(UI_Item,iTween.Hash("x",-380f,"time",0.3f,"easetype",iTween.EaseType.easeInOutBack,"islocal",true));
		yield return new WaitForSeconds(0.1f);
		AudioManager.ins.PlaySingle("effect",1,false);
		yield return new WaitForSeconds(0.1f);
		iTween.MoveTo(UI_TrangPhuc,iTween.Hash("position",transTrangPhuc.position,"time",0.5f,"easetype",iTween.EaseType.linear));
	}
}
