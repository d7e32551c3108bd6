/*
 * Tracks five categories reported through checkDone. On each report it stops every icon Animation
 * and plays the first unfinished icon in index order. Once all five are done, it calls
 * Lv5_GameManage.ShowPopUp2. NextAction shows helpItem and enables the collider on nextAction.
 */
using System.Collections;
using UnityEngine;

public class Lv5_HelpScale_UI : MonoBehaviour
{
    public GameObject[] icon;
    public GameObject nextAction;
    public GameObject helpItem;

    public static Lv5_HelpScale_UI ins;
    int stt;
    int dem;
    int rm;
    bool isChange;
    bool[] isDone = new bool[5];
    bool _done = true;
    System.Collections.ArrayList myAL = new System.Collections.ArrayList ();

    void Start ()
    {
        ins = this;
        myAL.Add (0);
        myAL.Add (1);
        myAL.Add (2);
        myAL.Add (3);
        myAL.Add (4);
    }

    public void checkDone (int i)
    {
        isDone[i] = true;
        // _done starts true on each call and the loop clears it on finding any unfinished index.
        // For example, with 0, 1 and 3 done, icon 2 plays and no popup opens.
        _done = true;

        for (int j = 0; j < isDone.Length; j++)
        {
            icon[j].GetComponent<Animation> ().Stop ();
        }

        for (int k = 0; k < isDone.Length; k++)
        {
            if (!isDone[k])
            {
                _done = false;
                Debug.Log ("i:" + i + ",k:" + k);
                icon[k].GetComponent<Animation> ().Play ();
                break;
            }
        }

        if (_done)
        {
            Lv5_GameManage.ins.ShowPopUp2 ();
        }

    }

    public void NextAction ()
    {
        helpItem.SetActive (true);
        nextAction.GetComponent<Collider2D> ().enabled = true;
    }
}
