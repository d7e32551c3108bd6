/*
 * Slides bar to pos_bar's y, and 0.3 s later drops in the first pair of loi_bai_hat entries.
 * showUI(i) drops entries i and i + 1 0.2 s apart, each with a sound. After a further 1.1 s it
 * enables the Lv6_KeoLoiBaiHat, collider and Animation on entry i only. Lv6_ButViet calls it with
 * 2 and 4.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Lv6_UI_LoiBaiHat : MonoBehaviour
{
    public GameObject bar;
    public Transform pos_bar;
    public GameObject[] loi_bai_hat;
    public Transform[] trans;

    public static Lv6_UI_LoiBaiHat ins;
    void Start ()
    {
        ins = this;
        ShowBar ();
    }

    void ShowBar ()
    {
        iTween.MoveTo (bar, iTween.Hash ("y", pos_bar.position.y, "time", 0.5f, "easetype", iTween.EaseType.linear));
        Invoke ("callUI", 0.3f);
    }

    void callUI ()
    {
        showUI (0);
    }

    public void showUI (int i)
    {
        StartCoroutine (_ShowUI (i));
    }

    IEnumerator _ShowUI (int i)
    {
        // Example: showUI(2) moves entries 2 and 3 and activates entry 2 at about 1.5 s.
        // loi_bai_hat and trans need at least i + 2 entries.
        for (int j = i; j < i + 2; j++)
        {
            iTween.MoveTo (loi_bai_hat[j], iTween.Hash ("y", trans[j].position.y, "time", 0.5f, "easetype", iTween.EaseType.easeInBounce));
            AudioManager.ins.PlaySingle ("ui", 1, false);
            yield return new WaitForSeconds (0.2f);
        }
        yield return new WaitForSeconds (1.1f);
        loi_bai_hat[i].GetComponent<Animation> ().Play ();
        loi_bai_hat[i].GetComponent<Lv6_KeoLoiBaiHat> ().enabled = true;
        loi_bai_hat[i].GetComponent<Collider2D> ().enabled = true;
    }
}
