/*
 * Plays a timed result sequence once an object tagged lv7_nhiet_ke enters this trigger. The
 * entering object is stored in objCol, its collider and Lv7_KeoNhietKe script are turned off and
 * its Animator is turned on. Invoke then runs _KetQua after 4 seconds and _Complete 1.5 seconds
 * after that. _Complete moves objCol out to x 10, shows the droplets one by one, and enables the
 * next action and its help.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Lv7_VaChamNhietKe : MonoBehaviour {
    public Animator nhan_vat;
    public GameObject icon,effect,particle,ket_qua,helpItem, helpControl;
    public GameObject[] giot_nuoc;
    public GameObject nextIcon, nextAction;

    /// <summary>
    /// This is set on entry and reused by _KetQua and _Complete, so both depend on the trigger
    /// having fired first.
    /// </summary>
    private GameObject objCol;
    private bool isDone;

    void OnTriggerEnter2D(Collider2D col) {
        Debug.Log(col.gameObject.tag);
        if(col.gameObject.tag == "lv7_nhiet_ke" && !isDone)
        {
            AudioManager.ins.PlaySingleLoop("effect", 2);
            isDone = true;
            objCol = col.gameObject;
            col.gameObject.GetComponent<Collider2D>().enabled = false;
            effect.SetActive(true);
            helpItem.SetActive(false);
            objCol.GetComponent<Lv7_KeoNhietKe>().enabled = false;
            objCol.GetComponent<Animator>().enabled = true;
            Invoke("_KetQua",4);
        }
    }
    void OnTriggerStay2D(Collider2D col)
    {

    }
    void _KetQua()
    {
        AudioManager.ins.StopSingle("effect",2);
        AudioManager.ins.PlaySingle("effect", 3);
        nhan_vat.SetTrigger("noi");
        objCol.GetComponent<Animator>().enabled = false;
        effect.SetActive(false);
        ket_qua.SetActive(true);
        Invoke("_Complete",1.5f);
    }
    void _Complete()
    {
        AudioManager.ins.PlaySingle("done", 0);
        AudioManager.ins.HoanThanhAction();
        ShowGiotNuoc();
        particle.SetActive(true);
        AudioManager.ins.PlayMusic("ui", 1);
        ket_qua.SetActive(false);
        iTween.MoveTo(objCol, iTween.Hash("x", 10f, "time", 1f, "easetype", iTween.EaseType.linear));
        icon.SetActive(true);
        iTween.ColorTo(icon, iTween.Hash("a",0.5f,"time",0.1f));
        nextIcon.GetComponent<Animation>().Play();
        nextAction.GetComponent<Collider2D>().enabled = true;
        helpControl.SetActive(true);
        ControlHelp.ins.Move("UI", 0);
    }
    void ShowGiotNuoc()
    {
        float time = 0f;
        // Each droplet gets its own coroutine with a delay 0.3 seconds longer than the one before,
        // so four droplets appear at 0, 0.3, 0.6 and 0.9 seconds.
        for (int i = 0; i < giot_nuoc.Length; i++)
        {
            StartCoroutine(_wait(i, time));
            time += 0.3f;
        }
    }
    IEnumerator _wait(int i, float time)
    {
        yield return new WaitForSeconds(time);
        giot_nuoc[i].SetActive(true);
    }
}
