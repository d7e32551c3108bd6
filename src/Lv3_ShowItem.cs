/*
 * Slides each item to the Transform at the same index in trans, one every half second with a
 * bounce ease and a UI sound between moves. After a further 0.2 seconds it enables Lv3_GotHoaQua
 * on item[6] and shows help. trans needs at least as many entries as item, and item at least
 * seven.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Lv3_ShowItem : MonoBehaviour
{

    public GameObject helpItem;
    public GameObject[] item;
    public Transform[] trans;
    void Start()
    {
        StartCoroutine(  _Show());
    }

    IEnumerator _Show()
    {
        for (int i = 0; i < item.Length; i++)
        {
            iTween.MoveTo(item[i], iTween.Hash("position", trans[i].position, "time", 0.4f,"easetype",iTween.EaseType.easeInOutBounce ));
            yield return new WaitForSeconds(0.5f);
            // Skips the sound after the last item.
            if (i != item.Length - 1)
                AudioManager.ins.PlayMusic("ui",1);
        }
        yield return new WaitForSeconds(0.2f);
        item[6].GetComponent<Lv3_GotHoaQua>().enabled = true;
        helpItem.SetActive(true);
        CurHelp.ins.ShowHelpCusTom(8, 0);
    }
}
