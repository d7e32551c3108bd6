/*
 * Sets the SpriteRenderer to Sprite[id]. With is_effect, it also turns on every particle object
 * for 0.5 s, one coroutine each. If is_Start is set, Start shows Sprite[0] without effects.
 */
using UnityEngine;
using System.Collections;

public class ChangeSprite : MonoBehaviour {

	public GameObject[] particle;
	public Sprite[] Sprite;
    public bool is_Start;
	
	void Start()
	{
        if (is_Start)
        Change (0, false);
	}

	public void Change(int id, bool is_effect)
	{
		gameObject.GetComponent<SpriteRenderer>().sprite = Sprite[id];
		if(is_effect){
		for(int i = 0; i < particle.Length; i++)
			StartCoroutine(WaitAndPrint(0.5f,particle[i]));
		}
	}
	
	private IEnumerator WaitAndPrint(float waitTime, GameObject particleN) {
		particleN.SetActive(true);
		yield return new WaitForSeconds(waitTime);
		particleN.SetActive(false);
		
	}
}
