/*
 * A click fires the Lv9_NhanVat success reaction, disables and stops this button, and shows
 * den_lazer. One second later, it enables and animates the next action.
 */
using UnityEngine;

public class Lv9_Button_DenLazer : MonoBehaviour
{

    public GameObject den_lazer, nextAction;
    private void OnMouseDown()
    {
        AudioManager.ins.PlaySingle("ui", 0);
        Lv9_NhanVat.ins.Success();
        GetComponent<Collider2D>().enabled = false;
        GetComponent<Animation>().Stop();
        den_lazer.SetActive(true);
        Invoke("_nextAction", 1);
    }
    void _nextAction()
    {
        nextAction.GetComponent<Collider2D>().enabled = true;
        nextAction.GetComponent<Animation>().Play();
    }
}
