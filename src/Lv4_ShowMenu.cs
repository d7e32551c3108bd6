/*
 * On start, this hides helpUI and slides bar_left and bar_right to the x of trans[0] and trans[1].
 * _ShowItem then waits 0.3 s and slides each item to local x 0, one every 0.3 s, with an
 * AudioManager call in between. After a final 0.3 s it shows showObj and helpUI and calls
 * ControlHelp.ins.BackStart. ShowItem performs the same staggered slide through move coroutines
 * and ends in Done, which repeats those final steps.
 */
using UnityEngine;
using System.Collections;

public class Lv4_ShowMenu : MonoBehaviour {
	public GameObject bar_left;
	public GameObject bar_right;
	public GameObject helpItem;
	public GameObject[] item;
	public Transform[] trans;
	public GameObject helpUI;
    public GameObject showObj;

	// Use this for initialization
	void Start () {
		showBar ();
		helpUI.SetActive (false);
	}

	void showBar()
	{
        iTween.MoveTo (bar_left,iTween.Hash("x",trans[0].position.x, "time", 0.2f, "easetype", iTween.EaseType.easeOutBack));
        iTween.MoveTo (bar_right,iTween.Hash("x",trans[1].position.x, "time", 0.2f, "easetype", iTween.EaseType.easeOutBack));
		StartCoroutine (_ShowItem());
	}

	void ShowItem()
	{
		float time = 0;
		for(int i = 0;i<item.Length;i++)
		{
			StartCoroutine (move(i,time));
			time += 0.3f;
		}
		// Done runs at item.Length * 0.3 s: with four items, the last slide starts at 0.9 s and
		// Done runs at 1.2 s.
		Invoke ("Done",item.Length*0.3f);
	}

	IEnumerator _ShowItem()
	{
		yield return new WaitForSeconds (0.3f);
		for(int i = 0;i<item.Length;i++)
		{
            iTween.MoveTo (item[i],iTween.Hash("x",0f, "time", 0.2f, "easetype", iTween.EaseType.easeOutBack, "islocal",true));
			yield return new WaitForSeconds(0.2f);
			AudioManager.ins.PlayMusic ("ui", 1);
			yield return new WaitForSeconds(0.1f);
		}
		yield return new WaitForSeconds (0.3f);
		showObj.SetActive (true);
		helpUI.SetActive (true);
		ControlHelp.ins.BackStart ();
	}

	IEnumerator move(int stt,float time)
	{
		yield return new WaitForSeconds (time);
        iTween.MoveTo (item[stt],iTween.Hash("x",0f, "time", 0.2f, "easetype", iTween.EaseType.easeOutBack, "islocal",true));
	}

	void Done()
	{
		showObj.SetActive (true);
		helpUI.SetActive (true);
		ControlHelp.ins.BackStart ();
	}
}
