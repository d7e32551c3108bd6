/*
 * Controls a hold-to-spray tool: while held it shows spray particles at full opacity, and on
 * release it hides them and re-shows the help hint until the task is done. Targets report hits
 * through checkSuccess on the static ins, and myAL holds the target ids not yet hit, starting as 0
 * and 1. The second report completes the task and unlocks nextAction after one second. Prepare
 * must run before ins or ren are used.
 */
using UnityEngine;
using System.Collections;

public class Lv4_XitNuoc : CanHold {
	public GameObject icon;
	public GameObject nextAction;
	public GameObject nextIcon;
	public GameObject helpUI;
	public GameObject helpItem;
	public GameObject iconObj;
	public GameObject particle;

	public static Lv4_XitNuoc ins;
	private bool isDone = false;
	private Renderer ren;
	private int num = 0;
	private System.Collections.ArrayList myAL = new System.Collections.ArrayList();

	public override void Prepare () {
		myAL.Add(0);
		myAL.Add(1);
		ins = this;
		ren = gameObject.GetComponent<Renderer>();
	}

	public override void StartHold () {
		AudioManager.ins.PlaySingleLoop("effect",2);
		iconObj.SetActive(false);
		particle.SetActive(true);
		helpItem.SetActive(true);
		helpUI.SetActive(false);
		changeColor(255);
	}

	public override void Moving () {
	}
	
	public override void EndMove () {
		AudioManager.ins.StopSingle("effect",0);
		helpItem.SetActive(false);
		iconObj.SetActive(true);
		if(isDone){
			iTween.ColorTo(iconObj,iTween.Hash("a",0.5f,"time",0.1f));
		}
		particle.SetActive(false);
		if(!isDone){
			helpUI.SetActive(true);
			icon.GetComponent<Animation>().Play();
		}
		changeColor(1);
	}

	public override void FinishHold () {	
	}

	public override void End () {
		iconObj.SetActive(true);
		particle.SetActive(false);
	}

	/// <summary>
	/// Changes only the alpha of this renderer's material colour; StartHold passes 255 and EndMove
	/// passes 1.
	/// </summary>
	public void changeColor(float color_a){
		Color c = ren.material.color;
		c.a = color_a;
		ren.material.color = c;
	}

	public void setCollider2D(){
		gameObject.GetComponent<Collider2D>().enabled = true;
	}

	public void TestComplete(){
		// Setting num to 1 first makes the following checkSuccess the completing call, whatever
		// num was before.
		num = 1;
		checkSuccess(3);
	}

	public void checkSuccess(int t){
		// Each call counts one hit. On the first, the hit id is removed from myAL and the helper
		// moves to the remaining id: a hit on 0 leaves [1], so the helper moves to 1.
		num++;
		AudioManager.ins.PlayMusic("done",0);
		if(num == 2){
			isDone = true;
			helpItem.SetActive(false);
			// EndMove runs with isDone already true, so iconObj fades instead of the help hint
			// reappearing.
			EndMove();
			StartCoroutine(_waitComplete());
		}
		else{
			myAL.Remove(t);
			Lv4_HelpXitNuoc.ins.Move((int)myAL[0]);
		}
	}

	IEnumerator _waitComplete(){
		AudioManager.ins.StopSingle("effect",0);
		yield return new WaitForSeconds(1);
		nextAction.GetComponent<Collider2D>().enabled = true;
		helpUI.SetActive(true);;
		helpUI.GetComponent<SpriteRenderer>().enabled = false;
		ControlHelp.ins.Move("UI",1);
		nextIcon.GetComponent<Animation>().Play("HelpScale");
	}
}
