/*
 * Complete turns on each eff object 0.5 s after the one before, then off again after its
 * ParticleSystem's duration. Every entry needs a ParticleSystem. Example: three entries appear at
 * 0, 0.5 and 1 s.
 */
using UnityEngine;
using System.Collections;

public class EffectComplete : MonoBehaviour {

	public static EffectComplete ins;

	public GameObject[] eff;

	void Start()
	{
		ins = this;
	}

	public void Complete()
	{
		float d = 0;
		for(int i = 0; i < eff.Length; i++)
		{
			StartCoroutine(Wait(eff[i], d));
			d += 0.5f;
		}
	}

	IEnumerator Wait(GameObject game, float time)
	{
		yield return new WaitForSeconds (time);
		game.SetActive (true);
		StartCoroutine (_HideParticle (game,game.GetComponent<ParticleSystem>().duration));
	}


	IEnumerator _HideParticle(GameObject particle, float time)
	{
		yield return new WaitForSeconds (time);
		particle.SetActive (false);
	}
}
