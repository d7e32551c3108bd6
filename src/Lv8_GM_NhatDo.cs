/*
 * Counts completions reported through CheckDone and, on the third, starts _Complete. _Complete
 * hides the Lv8_ShowUI icons, reveals the particles with 0.3 seconds between each after the first,
 * and shows popup_nv 1.5 seconds later. NextAction enables and animates the next action and shows
 * its help.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Lv8_GM_NhatDo : MonoBehaviour {
    public GameObject popup_nv,nextAction;
    public GameObject nextHelp;
    public GameObject[] particle;

    public static Lv8_GM_NhatDo ins;
    int num;

	// Use this for initialization
	void Start () {
        ins = this;
	}

    public void CheckDone()
    {
        num++;
        if (num == 3)
        {
            StartCoroutine(_Complete());
        }
    }
    IEnumerator _Complete()
    {
        float time = 0f;
        Lv8_ShowUI.ins.HideIcon();
        for (int i=0;i<particle.Length;i++)
        {
            yield return new WaitForSeconds(time);
            particle[i].SetActive(true);
            // The delay is set, not added, so the gap between particles stays at 0.3 seconds.
            time = 0.3f;
        }
        yield return new WaitForSeconds(1.5f);
        popup_nv.SetActive(true);
    }
    public void NextAction()
    {
        nextAction.GetComponent<Collider2D>().enabled = true;
        nextAction.GetComponent<Animation>().Play();
        nextHelp.SetActive(true);

    }
}
