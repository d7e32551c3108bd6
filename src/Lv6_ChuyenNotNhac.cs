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
    void Start ()
    {
        ins = this;    
    }

    public void DiChuyen (int v_t)
    {
        // i counts placed notes; calls after the last one is placed do nothing.
        if (i < not_nhac.Length)
        {
            vt = v_t;
            // Snaps to trans_start[vt] in 0.01 s, then bounces to trans_end[vt] over 0.8 s.
            iTween.MoveTo (not_nhac[i], iTween.Hash ("position", trans_start[vt].position, "time", 0.01f, "easetype", iTween.EaseType.linear));
            Invoke ("_move", 0.01f);
        }
    }    

    void _move ()
    {
        iTween.MoveTo (not_nhac[i], iTween.Hash ("position", trans_end[vt].position, "time", 0.8f, "easetype", iTween.EaseType.easeInOutBounce));
        Invoke ("_setScript", 0.8f);
    }

    void _setScript ()
    {
        // Hands the slot to the note's drag script and picks the icon sprite by the note's stt.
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
