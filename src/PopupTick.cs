/*
 * Reveals each tick 0.4 s after the previous one, with UI sound 3. After 0.5 s per tick it plays a
 * random completion sound, waits 0.2 s, shows finishObj and hides itself. Example: 4 ticks appear
 * at 0, 0.4, 0.8 and 1.2 s, and finishing starts at 2 s.
 */
using UnityEngine;
using System.Collections;

public class PopupTick : MonoBehaviour {

	public GameObject finishObj;

	public GameObject[] tick;

	// Use this for initialization
	void Start ()
	{
	
		ShowTick ();
	}
	
	void ShowTick()
	{
		float d = 0;

		for(int i = 0; i < tick.Length; i++)
		{
			StartCoroutine(_wait(d, tick[i]));
			d += 0.4f;
		}

		StartCoroutine (_showComplete ());
	}

	IEnumerator _wait(float time, GameObject obj)
	{
		yield return new WaitForSeconds (time);
		AudioManager.ins.PlaySingle ("ui", 3, false);
		obj.SetActive (true);
	}


	IEnumerator _showComplete()
	{
		yield return new WaitForSeconds (0.5f*tick.Length);
		AudioManager.ins.HoanThanhAction ();
		yield return new WaitForSeconds (0.2f);
		finishObj.SetActive (true);
		gameObject.SetActive (false);
	}
}
