/*
 * On contact with an object tagged Lv1_kinh whose STT.stt equals this slot's stt, marks the slot
 * done, shows particle and hides kinh_vo. It then reports stt to Lv1_ThayKinhDone.CheckSuccess,
 * which uses it as an index into kinh and into the pending list.
 */
using UnityEngine;

public class Lv1_VaChamKinhVo : MonoBehaviour
{

    public GameObject particle;
    public GameObject kinh_vo;
    public int stt;
    bool isDone = false;
    public Lv1_VaChamKinhVo()
    {

    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Lv1_kinh" && !isDone)
        {
            if (col.gameObject.GetComponent<STT>().stt == stt)
            {
                // Prevents a second report for the same slot.
                isDone = true;
                particle.SetActive(true);
                kinh_vo.SetActive(false);
                Lv1_ThayKinhDone.ins.CheckSuccess(stt);

            }
           
        }
    }



    void OnTriggerStay2D(Collider2D col)
    {

    }
}
