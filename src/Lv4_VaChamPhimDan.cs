/*
 * Accepts a dragged key only if its Lv4_SuaPhimDan stt equals this slot's stt, and then reports
 * once.
 */
using UnityEngine;

public class Lv4_VaChamPhimDan : MonoBehaviour {
    public int stt;
    bool isDone;
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "lv4_phim_dan" && !isDone)
        {
            if (col.gameObject.GetComponent<Lv4_SuaPhimDan>().stt == stt)
            {
                isDone = true;
                AudioManager.ins.PlaySingle("done", 0, false);
                // Reports the slot number as a zero-based index.
                Lv4_CheckDonePhimDan.ins.CheckSuccess(stt-1);
            }
        }
    }

    void OnTriggerStay2D(Collider2D col)
    {        
    }
}
