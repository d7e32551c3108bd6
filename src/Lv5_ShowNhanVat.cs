/*
 * Runs the character selection popup. ShowNhanVat drops in the title and then each character 0.3 s
 * apart, and only then enables the Animator and the character colliders so clicks can register.
 * AnIcon, given the clicked index, sends the other characters down and moves the chosen one to
 * pos_nv with a glow. It then passes the index to the scene, game and photo card managers and, one
 * second later, enables nextScene's collider.
 */
using UnityEngine;
using System.Collections;

public class Lv5_ShowNhanVat : MonoBehaviour {

	public GameObject nextScene;
	public GameObject bg_popup;
	public GameObject title;
	public GameObject[] nhan_vat;
	public Transform pos_title;
	public Transform[] pos_nhan_vat;
	public GameObject vong_sang;
	public Transform pos_nv;
	
	public static Lv5_ShowNhanVat ins;

	void Start () {
		ins = this;	
	}

	public void ShowNhanVat(){
		StartCoroutine(_ShowChonNhanVat());
	}

	IEnumerator _ShowChonNhanVat(){
		bg_popup.SetActive(true);
		iTween.MoveTo(title,iTween.Hash("y",pos_title.position.y,"time",0.5f));
		iTween.ScaleTo(title,iTween.Hash("scale",new Vector3(1,1,1),"time",0.5f));
		yield return new WaitForSeconds(0.3f);
		for(int i = 0; i < nhan_vat.Length; i++){
			iTween.MoveTo(nhan_vat[i],iTween.Hash("y",pos_nhan_vat[i].position.y,"time",0.25f));
			iTween.ScaleTo(nhan_vat[i],iTween.Hash("scale",new Vector3(1,1,1),"time",0.25f));
			AudioManager.ins.PlayMusic("ui",1);
			yield return new WaitForSeconds(0.3f);
		}
		gameObject.GetComponent<Animator>().enabled = true;
		// Colliders are enabled only after every entry tween has been started and waited on, so no
		// click arrives mid-entry.
		for(int i = 0; i < nhan_vat.Length; i++){
			nhan_vat[i].GetComponent<Collider2D>().enabled = true;
		}
	}

	public void AnIcon(int stt){
		StartCoroutine(_AnIcon(stt));
	}

	IEnumerator _AnIcon(int stt){
		gameObject.GetComponent<Animator>().enabled = false;
		iTween.MoveTo(title,iTween.Hash("y",-2.65f,"time",0));
		for(int j = 0; j < nhan_vat.Length; j++){
			// Only unchosen characters are moved and waited on, so this delay grows by 0.3 s per
			// other character.
			if(j != stt){
				iTween.MoveTo(nhan_vat[j],iTween.Hash("y",-4f,"time",0.5f));
				yield return new WaitForSeconds(0.3f);
			}
		}
		yield return new WaitForSeconds(0.2f);
		iTween.MoveTo(nhan_vat[stt],iTween.Hash("position",pos_nv,"time",0.5f));
		iTween.ScaleTo(title,iTween.Hash("scale",new Vector3(1.5f,1.5f,1.5f),"time",0.5f));
		yield return new WaitForSeconds(0.5f);
		AudioManager.ins.PlaySingle("effect",2,false);
		bg_popup.SetActive(false);
		vong_sang.SetActive(true);
		yield return new WaitForSeconds(1);
		vong_sang.SetActive(false);
		iTween.MoveTo(nhan_vat[stt],iTween.Hash("y",-4f,"time",0.5f));
		yield return new WaitForSeconds(0.4f);
		// The same index goes to three managers; Lv5_ButViet later reads it back from
		// Lv5_GM_AnhThe.
		Lv5_GM_ChuyenCanh.ins.showGamePlay(stt);
		Lv5_GameManage.ins.setNhanVat(stt);
		Lv5_GM_AnhThe.ins.setNhanVat(stt);
		yield return new WaitForSeconds(1);
		nextScene.GetComponent<Collider2D>().enabled = true;
	}
}
