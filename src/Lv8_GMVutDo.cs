/*
 * Tracks which of four dragged items are done and loops a help pointer toward the first unfinished
 * one. ShowHelp picks that item's position, and its first call starts an endless Invoke loop that
 * alternates _endMoveDown and MoveDown. HideHelp and isHold only decide whether the pointer is
 * visible. CheckDone marks an item and, once all four are done, enables every next action collider
 * and the next help.
 */
using UnityEngine;

public class Lv8_GMVutDo : MonoBehaviour {
    public GameObject helpItem, vong_1;
    Vector3 pos;
    public GameObject[] item, nextAction;
    public GameObject nextHelp;
    public static Lv8_GMVutDo ins;
    /// <summary>
    /// This array is fixed at four entries, matching the four checks in CheckDone, so ShowHelp
    /// needs item to hold no more than four objects.
    /// </summary>
    bool[] _done = new bool[4];
    bool isHold = true;
    bool isOne;
	// Use this for initialization
	void Start () {
        ins = this;
	}


    public void HideHelp()
    {
        helpItem.GetComponent<SpriteRenderer>().enabled = false;
        isHold = false;
    }
    public void ShowHelp()
    {
        for (int i=0;i<item.Length;i++)
        {
            if(!_done[i])
            {
                isHold = true;
                pos = item[i].transform.localPosition;
                // isOne keeps the loop from being started twice; later calls only update pos.
                if(!isOne)
                {
                    isOne = true;
                    _endMoveDown();
                }
                break;
            }
        }
        
    }

    void MoveDown()
    {
        if(isHold)
        {
            helpItem.GetComponent<SpriteRenderer>().enabled = true;
        }
        iTween.MoveTo(helpItem, iTween.Hash("y", -3f, "time", 1f, "easetype", iTween.EaseType.linear, "isLocal", true));
        Invoke("_endMoveDown",1);
    }
    void _endMoveDown()
    {
        helpItem.GetComponent<SpriteRenderer>().enabled = false;
        iTween.MoveTo(helpItem, iTween.Hash("position",pos, "time", 0.1f, "easetype", iTween.EaseType.linear, "isLocal", true));
        Invoke("MoveDown",0.1f);

    }
    public void CheckDone(int i)
    {
        _done[i] = true;
        if(!_done[0] || !_done[1] || !_done[2] || !_done[3])
        {
            ShowHelp();
        }
        else
        {
            for (int j = 0; j < nextAction.Length; j++)
            {
                nextAction[j].GetComponent<Collider2D>().enabled = true;
            }
            nextHelp.SetActive(true);
        }
    }
    public void SetRigidbody2d()
    {
        Rigidbody2D rb = vong_1.AddComponent<Rigidbody2D>();
        rb.isKinematic = true;
    }

}
