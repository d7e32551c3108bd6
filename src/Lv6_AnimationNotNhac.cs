/*
 * Bobs this object in a loop. After a delay of vt × 0.4 s it rises 0.2 above its current y over
 * 0.3 s, then drops back to originPos's y over 0.2 s, waits 2.4 s and rises again. Example: vt = 2
 * starts at 0.8 s, so objects with different vt bob in turn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Lv6_AnimationNotNhac : MonoBehaviour
{
    public Transform originPos;
    public int vt;
    bool isOne;
    void Start ()
    {
        StartCoroutine (_Start ());
    }

    IEnumerator _Start ()
    {
        yield return new WaitForSeconds (vt * 0.4f);
        StartCoroutine (_Up ());
    }

    IEnumerator _Up ()
    {
        iTween.MoveTo (this.gameObject, iTween.Hash ("y", this.gameObject.transform.position.y + 0.2f, "time", 0.3f, "easetype", iTween.EaseType.linear));
        // Both branches wait 0.3 s in total. The first pass splits that wait around the one sound
        // it plays.
        if (!isOne)
        {
            isOne = true;
            yield return new WaitForSeconds (0.1f);
            AudioManager.ins.PlayMusic ("ui", 1);
            yield return new WaitForSeconds (0.2f);
        }
        else
        {
            yield return new WaitForSeconds (0.3f);
        }
        StartCoroutine (_Down ());
    }

    IEnumerator _Down ()
    {
        iTween.MoveTo (this.gameObject, iTween.Hash ("y", originPos.position.y, "time", 0.2f, "easetype", iTween.EaseType.easeInOutBounce));
        yield return new WaitForSeconds (2.4f);
        StartCoroutine (_Up ());
    }
}
