/*
 * Counts how long an object tagged Lv4_BinhXit stays inside this trigger; once past a threshold it
 * fires a one-time particle burst and water drop animations, and reports this object's stt to
 * Lv4_XitNuoc.ins.
 */
using UnityEngine;
using System.Collections;

public class Lv4_VaChamXitNuoc : MonoBehaviour {
	public GameObject particle;
	public GameObject[] giot_nuoc;
	public int stt;
	private float time = 0;
	private bool check = false;

	void OnTriggerEnter2D(Collider2D col) {
	}
	void OnTriggerStay2D(Collider2D col) {
		if (col.gameObject.tag == "Lv4_BinhXit") {
			// Adds a fixed 0.02 per stay callback rather than elapsed time, so passing 1.2 takes
			// about 61 callbacks; check keeps the response to a single run.
			time += 0.02f;
			if(time > 1.2f && !check){
				check = true;
				StartCoroutine(_waitParticle());
				for(int i = 0; i < giot_nuoc.Length; i++){
					giot_nuoc[i].GetComponent<Animation>().Play("HienDan");
					StartCoroutine(_ChangeAnimation(giot_nuoc[i]));
				}
				Lv4_XitNuoc.ins.checkSuccess(stt);
			}
		}
	}

	IEnumerator _waitParticle(){
		particle.SetActive(true);
		yield return new WaitForSeconds(particle.GetComponent<ParticleSystem>().duration);
		particle.SetActive(false);
	}

	IEnumerator _ChangeAnimation(GameObject ani){
		yield return new WaitForSeconds(0.8f);
		ani.GetComponent<Animation>().Play("giot_nuoc");
	}
	void OnTriggerExit2D(Collider2D col) {
		
	}
}
