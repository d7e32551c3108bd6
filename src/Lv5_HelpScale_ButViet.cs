/*
 * Draws attention to unfinished targets by pulsing one at a time. smallScale shrinks a target to
 * 0.75 over 0.5 s, and bigScale restores it, each invoking the other. A new index is drawn at
 * random from myAL, the list of unfinished indices 0 to 3, on every third pulse. checkDone removes
 * a finished index, forces a fresh draw at the next pulse and moves the looping Animation to the
 * first unfinished target. Index 2 maps to the chan_dung entry for nv rather than to item[2].
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Lv5_HelpScale_ButViet : MonoBehaviour
{
    public GameObject[] item;
    public GameObject[] chan_dung;

    public static Lv5_HelpScale_ButViet ins;
    int stt;
    int dem;
    int rm;
    int nv;
    bool isChange;
    GameObject objScale;
    bool[] isDone = new bool[4];
    bool _done = true;
    System.Collections.ArrayList myAL = new System.Collections.ArrayList ();

    void Start ()
    {
        // Reads nv from Lv5_GM_AnhThe.ins, so that component's ins and nv must already be set when
        // this Start runs.
        nv = Lv5_GM_AnhThe.ins.nv;
        ins = this;
        myAL.Add (0);
        myAL.Add (1);
        myAL.Add (2);
        myAL.Add (3);
        smallScale ();
    }

    void smallScale ()
    {
        // With every index removed, smallScale schedules nothing, so the bigScale/smallScale chain
        // stops after its last restore.
        if (myAL.Count > 0)
        {
            // Trace: dem starts at 0 with stt 0, so the first two calls raise dem to 1 and then 2
            // and pulse index 0. The third call draws a new stt and resets dem, and every third
            // call after that draws again.
            if (dem == 2 || isChange)
            {
                if (isChange)
                {
                    isChange = false;
                    myAL.Remove (rm);
                }
                // After a removal, the finished index is gone from myAL, so the draw cannot pick
                // it.
                stt = (int) myAL[Random.Range (0, myAL.Count)];
                dem = 0;
            }
            else
            {
                dem++;
            }

            if (stt == 2)
            {
                objScale = chan_dung[nv];
            }
            else
            {
                objScale = item[stt];
            }
            iTween.ScaleTo (objScale, iTween.Hash ("scale", new Vector3 (0.75f, 0.75f, 0.75f), "time", 0.5f, "easetype", iTween.EaseType.linear));
            Invoke ("bigScale", 0.5f);
        }
    }

    void bigScale ()
    {
        iTween.ScaleTo (objScale, iTween.Hash ("scale", new Vector3 (1f, 1f, 1f), "time", 0.5f, "easetype", iTween.EaseType.linear));
        Invoke ("smallScale", 0.5f);
    }

    public void checkDone (int i)
    {
        isDone[i] = true;
        // The pulse leaves this target and picks another at its next step; none left ends it.
        myAL.Remove (i);
        rm = i;
        isChange = true;

        // Every item Animation is stopped first, so only one target is left looping afterwards.
        for (int j = 0; j < isDone.Length; j++)
        {
            item[j].GetComponent<Animation> ().Stop ();
        }
        chan_dung[nv].GetComponent<Animation> ().Stop ();

        // Plays the first unfinished target in index order, which may differ from the pulsing one.
        // For example, with 0 and 1 done it plays index 2, the chan_dung entry.
        for (int k = 0; k < isDone.Length; k++)
        {
            if (!isDone[k])
            {
                _done = false;
                Debug.Log ("i:" + i + ",k:" + k);
                if (k == 2)
                {
                    chan_dung[nv].GetComponent<Animation> ().Play ();
                }
                else
                {
                    item[k].GetComponent<Animation> ().Play ();
                }
                break;
            }
        }
    }
}
