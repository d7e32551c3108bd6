/*
 * Plays the screen's entrance in one coroutine. Each loi_bai_hat moves to its trans_lbh slot, one
 * every 0.3 s with a sound. Then bar slides to pos_bar's y and each item drops to its trans_item
 * y, one every 0.3 s. Example: with 3 loi_bai_hat entries, bar starts moving at 1.2 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Lv6_UI_NotNhac : MonoBehaviour
{
    public GameObject[] icon;

    public GameObject bar;
    public Transform pos_bar;
    public GameObject[] item;
    public Transform[] trans_item;

    public GameObject[] loi_bai_hat;
    public Transform[] trans_lbh;
    void Start ()
    {
        StartCoroutine (_waitLoi ());
    }

    IEnumerator _waitLoi ()
    {
        for (int i = 0; i < loi_bai_hat.Length; i++)
        {
            iTween.MoveTo (loi_bai_hat[i], iTween.Hash ("position", trans_lbh[i].position, "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce));
            yield return new WaitForSeconds (0.1f);
            AudioManager.ins.PlaySingle ("ui", 1, false);
            yield return new WaitForSeconds (0.2f);
        }

        yield return new WaitForSeconds (0.3f);
        iTween.MoveTo (bar, iTween.Hash ("y", pos_bar.position.y, "time", 0.3f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds (0.1f);
        // Each item becomes usable 0.3 s after its own drop starts. icon and trans_item need at
        // least as many entries as item.
        for (int i = 0; i < item.Length; i++)
        {
            iTween.MoveTo (item[i], iTween.Hash ("y", trans_item[i].position.y, "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce));
            yield return new WaitForSeconds (0.3f);
            item[i].GetComponent<Lv6_KeoNotNhac> ().enabled = true;
            icon[i].GetComponent<Lv6_AnimationNotNhac> ().enabled = true;
            item[i].GetComponent<Collider2D> ().enabled = true;
        }
    }
}
