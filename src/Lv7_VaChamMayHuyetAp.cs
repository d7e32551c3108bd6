/*
 * Runs a timed completion sequence when an object tagged lv7_may_huyet_ap enters this trigger.
 * OnTriggerEnter2D hides the entering object and the help, calls PlaySingleLoop and shows the
 * animation object. Invoke then chains _KetQua after 2 seconds and _Complete 1.2 seconds later,
 * which slides this object down and enables the next action's collider.
 */
using UnityEngine;

public class Lv7_VaChamMayHuyetAp : MonoBehaviour
{
    public Animator nhan_vat;
    public Sprite sp;
    public GameObject ObjIcon, particle, helpItem, animation, nextIcon, nextAction;

    private bool isDone;

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "lv7_may_huyet_ap" && !isDone)
        {
            AudioManager.ins.PlaySingleLoop("effect", 0);
            // isDone stops a second entry from restarting the Invoke chain.
            isDone = true;
            animation.SetActive(true);
            helpItem.SetActive(false);
            col.gameObject.SetActive(false);
            GetComponent<SpriteRenderer>().enabled = true;
            Invoke("_KetQua", 2);
        }
    }
    void OnTriggerStay2D(Collider2D col)
    {

    }
    void _KetQua()
    {
        AudioManager.ins.StopSingle("effect",0);
        AudioManager.ins.PlaySingle("done", 0);
        AudioManager.ins.HoanThanhAction();
        nhan_vat.SetTrigger("noi");
        animation.GetComponent<SpriteRenderer>().sprite = sp;
        animation.GetComponent<Animation>().Stop();
        particle.SetActive(true);
        Invoke("_Complete", 1.2f);
    }
    void _Complete()
    {
        AudioManager.ins.PlayMusic("ui",1);
        iTween.MoveTo(gameObject, iTween.Hash("y", -4f, "time", 1f, "easetype", iTween.EaseType.linear));
        ObjIcon.SetActive(false);
        Lv1_GameManage.ins.changeUI();
        nextIcon.GetComponent<Animation>().Play();
        nextAction.GetComponent<Collider2D>().enabled = true;
    }
}
