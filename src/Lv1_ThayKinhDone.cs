/*
 * Counts pieces reported by Lv1_VaChamKinhVo through CheckSuccess and hides the reported entry of
 * kinh each time. After the fourth report it enables nextAction's collider, shows help and UI,
 * fades iconKinh and signals Lv1_NhanVat. Before that, each report removes its index from a list,
 * so the next help hint points at the lowest index still pending.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;

public class Lv1_ThayKinhDone : MonoBehaviour
{

    public Lv1_ThayKinhDone()
    {
    }

    public static Lv1_ThayKinhDone ins;
    public GameObject[] kinh;
    public GameObject help;
    public GameObject UI;
    public GameObject iconKinh;
    public GameObject nextAction;
    int  num;
    /// <summary>
    /// Holds the indices 0 to 5 that are still pending. Start fills it and CheckSuccess removes
    /// each reported index, so myAL[0] is always the smallest one left.
    /// </summary>
    ArrayList myAL = new ArrayList();
    void Start()
    {
        ins = this;
        num = 0;
        myAL.Add(0);
        myAL.Add(1);
        myAL.Add(2);
        myAL.Add(3);
        myAL.Add(4);
        myAL.Add(5);
    }

    public void setCollider2D()
    {
        gameObject.GetComponent<Collider2D>().enabled = true;
    }

    public void TestComplete()
    {
        // Presetting num to 3 lets the single CheckSuccess call below raise it to 4 and run the
        // completion branch.
        num = 3;
        CheckSuccess(3);
    }
    public void CheckSuccess(int  i)
    {
        num++;
         
        kinh[i].SetActive(false);
        if (num == 4)
        {
            nextAction.GetComponent<Collider2D>().enabled = true;
            help.SetActive(true);
            UI.SetActive(true);
            iTween.ColorTo(iconKinh, iTween.Hash("a", 0.5f, "time", 0.1f));
            CurHelp.ins.ShowHelpCusTom(4,0);
            Lv1_NhanVat.ins.Success();
        }
        else
        {
            AudioManager.ins.PlayMusic("done");
            // ArrayList.Remove matches boxed ints by value. For example, after reports for 0 and 2
            // the list is 1,3,4,5 and the hint uses 1.
            myAL.Remove(i);
            help.SetActive(true);
            CurHelp.ins.ShowHelp(2,(int)myAL[0]);
        }
    }
}
