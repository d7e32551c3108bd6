/*
 * Tweens each item to the trans entry at the same index, starting item i after i seconds, then
 * optionally flashes the matching particle before destroying it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;

public abstract class ShownItemMenu : MonoBehaviour {
	public EaseType type;
	public GameObject[] item;
	public Transform[] trans;
	public GameObject[] particle;
	public bool isParticle;
	public float time = 1;

	public abstract void StartShow ();
	IEnumerator _waitShowItem(int i, float time){
		yield return new WaitForSeconds (time);
		move (i);
	}
	// Use this for initialization
	void Start () {
		// This local time is the start delay; the time field is each tween's duration.
		float time = 0;
		for (int i = 0; i < item.Length; i++) {
			StartCoroutine(_waitShowItem(i,time));
			time ++;
		}
		StartShow ();
	}
	void move(int i){
		AudioManager.ins.PlayMusic ("ui",2);
		TweenParms param = new TweenParms ();
		param.Prop ("position", trans[i].position);
		
		
		// The index travels as an OnComplete parameter and is read back from e.parms[0].
		param.OnComplete (_end,i);
		param.Ease (type);
		
		
		HOTween.To (item [i].transform, time, param); 
	}
	void _end(TweenEvent e){
		if (isParticle) {
			particle [(int)e.parms[0]].SetActive (true);
			StartCoroutine(DesTroyParticle(particle [(int)e.parms[0]]));
		}
	}
	IEnumerator DesTroyParticle(GameObject par){
		yield return new WaitForSeconds (1);
		Destroy (par);
	}
}
