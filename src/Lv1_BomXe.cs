/*
 * Each Move call sends this object to the next of its pos targets over 1.5 seconds.
 */
using UnityEngine;

public class Lv1_BomXe : MonoBehaviour {

	public static Lv1_BomXe ins;
	public GameObject[] pos;
	int i = 0;

	// Use this for initialization
	void Start () {
		ins = this;
		i = 0;
	}

	public void Move(){
		AudioManager.ins.PlayMusic ("ui", 1);
		iTween.MoveTo(gameObject,pos[i].transform.position,1.5f);
		// Move may be called at most pos.Length times, since i only grows.
		i++;
	}
}
