/*
 * Accepts the first collider tagged lv6_loi_bai_hat whose Lv6_KeoLoiBaiHat.stt matches its own
 * stt. It then plays a sound, swaps helpItem for objHide, hides that object and has Lv6_ButViet
 * write entry stt. isDone keeps it from accepting a second time.
 */
using UnityEngine;

public class Lv6_VaChamLoiBaiHat : MonoBehaviour
{
    public GameObject helpItem;
    public GameObject objHide;
    public GameObject particle;
    public int stt;

    bool isDone;

    void OnTriggerEnter2D (Collider2D col)
    {
        if (col.gameObject.tag == "lv6_loi_bai_hat" && !isDone && col.gameObject.GetComponent<Lv6_KeoLoiBaiHat> ().stt == stt)
        {
            isDone = true;
            AudioManager.ins.PlayMusic ("effect", 2);
            helpItem.SetActive (false);
            objHide.SetActive (true);
            col.gameObject.SetActive (false);
            Lv6_ButViet.ins._SetViet (stt);
        }
    }

    void OnTriggerStay2D (Collider2D col)
    {
    }
}
