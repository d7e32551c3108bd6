/*
 * A click fires the Lv9_NhanVat success reaction, disables and stops this button, and shows the
 * particle and hinh_chieu. One second later, it enables and animates the next action.
 */
using UnityEngine;

public class Lv9_Button_DenChieu : MonoBehaviour
{

    public GameObject hinh_chieu,particle, nextAction;
    private void OnMouseDown()
    {
        AudioManager.ins.PlaySingle("ui", 0);
        Lv9_NhanVat.ins.Success();
        GetComponent<Collider2D>().enabled = false;
        GetComponent<Animation>().Stop();
        particle.SetActive(true);
        hinh_chieu.SetActive(true);
        Invoke("_nextAction",1);
    }
    void _nextAction()
    {
        nextAction.GetComponent<Collider2D>().enabled = true;
        nextAction.GetComponent<Animation>().Play();
    }
}
