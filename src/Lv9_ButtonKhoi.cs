/*
 * A click plays a sound, fires the success trigger on every Lv9_NhanVat animator, disables and
 * stops this button, and shows khoi. After 3 seconds, it enables and animates the next action.
 */
using UnityEngine;

public class Lv9_ButtonKhoi : MonoBehaviour {
    public GameObject nextAction, khoi;

    private void OnMouseDown()
    {
        AudioManager.ins.PlaySingle("ui", 0);
        Lv9_NhanVat.ins.Success();
        GetComponent<Collider2D>().enabled = false;
        GetComponent<Animation>().Stop();
        khoi.SetActive(true);
        Invoke("callNextAction", 3);
    }
    void callNextAction()
    {
        nextAction.GetComponent<Collider2D>().enabled = true;
        nextAction.GetComponent<Animation>().Play();
    }
}
