/*
 * Tracks four photo card tasks. The portrait, design and background choices set a sprite, flash a
 * particle for one second and restore the active UI; slot 3 is reported by Lv5_ButViet when
 * writing ends. Each finished slot shows its tick and stops its icon animation. Once all four are
 * done, _Complete plays a closing sequence of tweens, particles and sounds, then raises the saved
 * lv to at least 6.
 */
using UnityEngine;
using System.Collections;

public class Lv5_GM_AnhThe : MonoBehaviour {
	public GameObject UI_ACTIVE;
	public GameObject Obj_HIDE;
	public GameObject UI_HIDE;
	public SpriteRenderer renChanDung;
	public SpriteRenderer renAnhNen;
	public SpriteRenderer renDesign;
	public GameObject[] particle;
	public Sprite[] sp_chan_dung;
	public Sprite[] sp_anh_nen;
	public Sprite[] sp_design;
	public GameObject[] tick_done;
	public GameObject[] icon;
	public int nv;
	public GameObject[] icon_chan_dung;
	public GameObject[] list_icon;

	public GameObject[] particleDone;
	public GameObject[] parComplete;
	public GameObject tick;
	public GameObject UI_Anh_The;
	public GameObject[] NhanVat;
	public GameObject vong_sang;
	public GameObject popup_anh_the;
	public GameObject ButViet;
	public Transform pos_ui_anh_the;
	public Transform pos_nhan_vat;
	public Transform pos_popup_anh_the_done1;
	public Transform pos_popup_anh_the_done2;
	public GameObject bg_popup;

	public static Lv5_GM_AnhThe ins;

	/// <summary>
	/// Indexed 0 portrait, 1 design, 2 background, 3 writing, matching the CheckDone calls.
	/// </summary>
	private bool[] isDone = new bool[4];

	void Start () {
		ins = this;
	}

	public void setNhanVat(int i){
		nv = i;
		icon_chan_dung[i].SetActive(true);
		// Each character owns three consecutive list_icon entries: character 1 shows indices 3, 4
		// and 5.
		for(int j = i * 3; j < i * 3 + 3; j++){
			list_icon[j].SetActive(true);
		}
	}

	public void SetChanDung(int i){
		AudioManager.ins.PlayMusic("done",0);
		// Repeat choices still swap the sprite and flash the particle; CheckDone acts only on the
		// first.
		CheckDone(0);
		renChanDung.sprite = sp_chan_dung[i];
		activeParticle(0);
		callUI();
	}

	public void SetDesign(int i){
		AudioManager.ins.PlayMusic("done",0);
		CheckDone(1);
		renDesign.sprite = sp_design[i];
		activeParticle(1);
		callUI();
	}

	/// <summary>
	/// Unlike the portrait and design setters, this plays no sound.
	/// </summary>
	public void SetAnhNen(int i){
		CheckDone(2);
		renAnhNen.sprite = sp_anh_nen[i];
		activeParticle(2);
		callUI();
	}

	void callUI(){
		UI_ACTIVE.SetActive(true);
		Obj_HIDE.SetActive(false);
		UI_HIDE.SetActive(false);
	}

	void activeParticle(int i){
		particle[i].SetActive(true);
		StartCoroutine(_hideParticle(i));
	}

	IEnumerator _hideParticle(int i){
		yield return new WaitForSeconds(1);
		particle[i].SetActive(false);
	}

	/// <summary>
	/// A first call marks the slot; _Complete starts from the call that leaves all four marked.
	/// A call for a slot already marked does nothing.
	/// </summary>
	public void CheckDone(int i){
		if(!isDone[i]){
			tick_done[i].SetActive(true);
			isDone[i] = true;
			// Disabling the Animation and resetting rotation and scale leaves the icon in a
			// neutral pose.
			icon[i].GetComponent<Animation>().enabled = false;
			icon[i].transform.localRotation = Quaternion.Euler(0,0,0);
			icon[i].transform.localScale = new Vector3(1,1,1);
			if(isDone[0] && isDone[1] && isDone[2] && isDone[3]){
				StartCoroutine(_Complete());
			}
		}
	}

	IEnumerator _Complete(){

		iTween.MoveTo(UI_Anh_The,iTween.Hash("position",pos_ui_anh_the.position,"time",0.3f,"easetype",iTween.EaseType.easeInOutBack));
		for(int k = 0; k < particleDone.Length; k++){
			particleDone[k].SetActive(true);
			yield return new WaitForSeconds(0.2f);
		}
		// Extra wait after the staggered particles: with 5 of them, 1 s of staggering is followed
		// by 1.5 s here.
		yield return new WaitForSeconds(0.3f*particleDone.Length);
		ButViet.SetActive(false);
		iTween.ScaleTo(popup_anh_the,iTween.Hash("scale",new Vector3(0.2f,0.2f,0.2f),"time",1.4f,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(popup_anh_the,iTween.Hash("position",pos_popup_anh_the_done1.position,"time",1.5f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(1);
		AudioManager.ins.PlaySingle("effect",2,false);
		vong_sang.SetActive(true);
		iTween.MoveTo(NhanVat[nv],iTween.Hash("x",pos_nhan_vat.position.x,"time",1f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(1);
		vong_sang.SetActive(false);
		bg_popup.SetActive(false);
		iTween.MoveTo(popup_anh_the,iTween.Hash("position",pos_popup_anh_the_done2.position,"time",1.5f,"easetype",iTween.EaseType.linear));
		for(int h = 0; h < parComplete.Length; h++){
			parComplete[h].SetActive(true);
			yield return new WaitForSeconds(0.3f);
		}
		yield return new WaitForSeconds(1);
		AudioManager.ins.PlaySingle("effect",2,false);
		bg_popup.SetActive(true);
		tick.SetActive(true);
		// The saved level is only raised, never lowered. GetInt returns 0 when lv is unset, so the
		// first completion writes 6.
		if(PlayerPrefs.GetInt("lv") < 6){
			PlayerPrefs.SetInt("lv",6);
			PlayerPrefs.Save();
		}
	}
}
