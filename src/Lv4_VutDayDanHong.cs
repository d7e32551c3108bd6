/*
 * Lets the player drag this object with the mouse; once it is pulled into an edge zone it is
 * thrown off-screen with HOTween. The throw's OnComplete moves icon to pos_cuon_day_dan, and that
 * tween's OnComplete fades cuon_day in, fades icon out and shows help, so each step starts only
 * after the previous tween ends.
 */
using UnityEngine;
using Holoville.HOTween;

public class Lv4_VutDayDanHong : MonoBehaviour {
	public GameObject helpItemKeoDay;
	public GameObject helpItem;
	public GameObject bg_popup;
	public GameObject particle;
	public GameObject icon;
	public GameObject cuon_day;
	public Transform pos_cuon_day_dan;

	private bool isHold = false;

	void Start () {
	}

	void OnMouseDown() {
		AudioManager.ins.PlayMusic("ui",0);
		isHold = true;
	}
	
	void OnMouseUp() {
		if (isHold) {
			isHold = false;
		}
	}

	void Update () {
		if (isHold) {
			Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			mousePos.z = this.transform.position.z;
			this.transform.position = mousePos;
			// Below y -0.2 it is thrown straight down to y -6; right of x 2.4 or left of x -1.96
			// it goes sideways to x 6 or -6. The downward case is tested first.
			if(this.transform.position.y < -0.2f){
				Done(new Vector3(this.transform.position.x,-6,this.transform.position.z));
			}
			else if(this.transform.position.x > 2.4f){
				Done(new Vector3(6,this.transform.position.y,this.transform.position.z));
			}
			else if(this.transform.position.x < -1.96f){
				Done(new Vector3(-6,this.transform.position.y,this.transform.position.z));
			}
		}
	}
	void Done(Vector3 move){
		// Clearing isHold stops Update from calling Done again on later frames while the throw
		// tween runs.
		isHold = false;
		helpItemKeoDay.SetActive(false);
		TweenParms parms = new TweenParms();
		parms.Prop("position", move);
		parms.OnComplete(DoneVutDay);
		HOTween.To(transform, 0.6f, parms);
	}

	void DoneVutDay(){
		particle.SetActive(true);
		bg_popup.GetComponent<SpriteRenderer>().sortingOrder = 25;
		TweenParms parms = new TweenParms();
		parms.Prop("position", pos_cuon_day_dan.position);
		parms.OnComplete(HienCuonDay);
		HOTween.To(icon.transform, 1, parms);
	}

	void HienCuonDay(){
		cuon_day.SetActive(true);
		iTween.ColorTo(cuon_day,iTween.Hash("a",255,"time",0.7f));
		iTween.ColorTo(icon,iTween.Hash("a",0,"time",0.7f));
		helpItem.SetActive(true);
		CurHelp.ins.ShowHelpCusTom(2,1);
	}
}
