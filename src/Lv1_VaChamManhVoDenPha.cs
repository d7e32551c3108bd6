/*
 * When an object tagged lv1_manh_den_pha with a matching Lv1_KeoDenPhaVo.stt enters, snaps it to
 * trans, calls its Done and disables that component. It then plays HelpScale on nextAction, shows
 * particle and reports stt to Lv1_DenPhaVo.ins.GhepDen.
 */
using UnityEngine;

public class Lv1_VaChamManhVoDenPha : MonoBehaviour
{

    public GameObject particle;
    public int stt;
    public Transform trans;
    public GameObject nextAction;
    bool isDone = false;
    public Lv1_VaChamManhVoDenPha()
    {
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "lv1_manh_den_pha" && !isDone)
        {
            if (col.gameObject.GetComponent<Lv1_KeoDenPhaVo>().stt == stt)
            {
                // The position is set before the component is disabled. A piece whose stt differs
                // gets no response here.
                col.gameObject.transform.position = trans.position;
                col.gameObject.GetComponent<Lv1_KeoDenPhaVo>().Done();
                col.gameObject.GetComponent<Lv1_KeoDenPhaVo>().enabled = false;
                nextAction.GetComponent<Animation>().Play("HelpScale");
                particle.SetActive(true);
                Lv1_DenPhaVo.ins.GhepDen(stt);
            }
        }
    }
}
