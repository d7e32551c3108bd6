/*
 * Slides each icon to the local height of trans, captured in Start, one every 0.5 seconds with a
 * sound in between, then enables and animates the next action. Lv9_GM_GhepSanKhau starts this
 * through ShowIcon.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Lv9_ShowUI : MonoBehaviour {
    public GameObject[] icon;
    public Transform trans;
    public GameObject nextAction;
    public static Lv9_ShowUI ins;
    float y;
    // Use this for initialization
    void Start ()
    {
        y = trans.localPosition.y;
        ins = this;
    }

    public void ShowIcon()
    {
        StartCoroutine(Move());
    }
    IEnumerator Move()
    {
        for(int i=0;i<icon.Length;i++)
        {
            iTween.MoveTo(icon[i], iTween.Hash("y", y, "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce, "isLocal", true));
            yield return new WaitForSeconds(0.2f);
            AudioManager.ins.PlayMusic("ui", 1);
            yield return new WaitForSeconds(0.3f);
        }
        // With four icons, the loop takes 2 seconds, so the next action is ready 2.55 seconds
        // after ShowIcon.
        yield return new WaitForSeconds(0.55f);
        nextAction.GetComponent<Collider2D>().enabled = true;
        nextAction.GetComponent<Animation>().Play();
    }
}
