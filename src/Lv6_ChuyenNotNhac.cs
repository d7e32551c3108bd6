using UnityEngine;

public class Lv6_ChuyenNotNhac : MonoBehaviour
{
    public Sprite[] sp;
    public GameObject[] icon;
    public GameObject[] not_nhac;
    public Transform[] trans_start;
    public Transform[] trans_end;
    public GameObject[] animation;
    public static Lv6_ChuyenNotNhac ins;
    int i;
    int vt;
    // Notes sent for and notes moved up; a second call can come before the first note is placed.
    int n;
    int m;
    void Start ()
    {
        ins = this;    
    }

    public void DiChuyen (int v_t)
    {
        // i counts placed notes, n the notes sent for; calls after the last one is sent do nothing.
        if (n < not_nhac.Length)
        {
            vt = v_t;
            // Each note keeps its own slot until it is placed.
            not_nhac[n].GetComponent<Lv6_KeoNotNhac> ().vt = vt;
            // Snaps to trans_start[vt] in 0.01 s, then bounces to trans_end[vt] over 0.8 s.
            iTween.MoveTo (not_nhac[n], iTween.Hash ("position", trans_start[vt].position, "time", 0.01f, "easetype", iTween.EaseType.linear));
            n++;
            Invoke ("_move", 0.01f);
        }
    }    

    void _move ()
    {
        iTween.MoveTo (not_nhac[m], iTween.Hash ("position", trans_end[not_nhac[m].GetComponent<Lv6_KeoNotNhac> ().vt].position, "time", 0.8f, "easetype", iTween.EaseType.easeInOutBounce));
        m++;
        Invoke ("_setScript", 0.8f);
    }

    void _setScript ()
    {
        // Hands the slot to the note's drag script and picks the icon sprite by the note's stt.
        vt = not_nhac[i].GetComponent<Lv6_KeoNotNhac> ().vt;
        not_nhac[i].GetComponent<Lv6_KeoNotNhac> ().originPos = trans_end[vt];
        not_nhac[i].GetComponent<Lv6_KeoNotNhac> ().vt = vt;
        not_nhac[i].GetComponent<Lv6_KeoNotNhac> ().icon = icon[vt];
        icon[vt].GetComponent<SpriteRenderer> ().sprite = sp[not_nhac[i].GetComponent<Lv6_KeoNotNhac> ().stt];
        icon[vt].SetActive (true);
        not_nhac[i].GetComponent<Lv6_KeoNotNhac> ().enabled = true;
        i++;
    }

    void Update ()
    {
    }
}
