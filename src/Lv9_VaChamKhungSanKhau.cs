/*
 * Accepts an object tagged lv9_khung_san_khau only when its stt equals this slot's stt. It then
 * locks the object in place, shows the particles, and tells Lv9_GM_GhepSanKhau which slot finished
 * so the next one can start.
 */
using UnityEngine;

public class Lv9_VaChamKhungSanKhau : MonoBehaviour {
    public GameObject[] particle;
    public int stt;
    int order;
    bool isDone;

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "lv9_khung_san_khau" && stt == col.gameObject.GetComponent<Lv9_KeoKhungSanKhau>().stt)
        {
            AudioManager.ins.PlayMusic("done", 0);
            order = col.gameObject.GetComponent<Lv9_KeoKhungSanKhau>().order;
            col.gameObject.GetComponent<Lv9_KeoKhungSanKhau>().enabled = false;
            col.gameObject.GetComponent<Collider2D>().enabled = false;
            col.gameObject.transform.localScale = new Vector3(1, 1, 1);
            col.gameObject.transform.localPosition = transform.position;
            // Only a positive order overrides the sprite's sorting order; zero or less keeps the
            // existing one.
            if(order>0)
            {
                col.gameObject.GetComponent<SpriteRenderer>().sortingOrder = order;
            }
            for(int i=0;i<particle.Length;i++)
            {
                particle[i].SetActive(true);
            }
            Lv9_GM_GhepSanKhau.ins.checkDungKhung(stt);
        }
    }
}
