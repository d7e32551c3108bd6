/*
 * Accepts dropped objects tagged lv8_nhat_do only in order: the item's stt must equal this
 * object's current stt, and its group must match. Each match plays a sound, spawns a 2-second
 * particle copy, advances the ScrollSnap by one screen and destroys the item. Done then animates
 * the next item or, on the third match, disables this collider, tweens nhan_vat in and back, and
 * reports to Lv8_GM_NhatDo.
 */
using UnityEngine;
using UnityEngine.UI.Extensions;
public class Lv8_VaChamNhatDo : MonoBehaviour {
    public GameObject nhan_vat, helpItem,scroll, particle;
    public GroupItem group;
    public GameObject[] item;
    
    /// <summary>
    /// Index of the next expected item; Lv8_KeoDoVat compares against it through CheckShowHelp to
    /// decide whether to show help.
    /// </summary>
    int stt;
    bool isDone;

    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.tag == "lv8_nhat_do")
        {
            Lv8_KeoDoVat temp = col.gameObject.GetComponent<Lv8_KeoDoVat>();
            if(stt == temp.stt && group == temp.group)
            {
                AudioManager.ins.PlayMusic("done",0);
                helpItem.SetActive(false);
                particle.transform.position = gameObject.transform.position;
                GameObject particleCopy = Instantiate(particle);
                scroll.GetComponent<ScrollSnap>().NextScreen();
                Destroy(col.gameObject);
                Destroy(particleCopy, 2);
                Done();
            }
        }
    }
    void OnTriggerStay2D(Collider2D col)
    {

    }
    void Done()
    {
        stt++;
        if(stt == 3)
        {
            GetComponent<Collider2D>().enabled = false;
            AudioManager.ins.PlaySingle("effect", 1);
            iTween.MoveTo(nhan_vat, iTween.Hash("x", 3.3f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce));
            AudioManager.ins.HoanThanhAction();
            Lv8_GM_NhatDo.ins.CheckDone();
            Invoke("_NhanVatCuoi", 0.5f);
            Invoke("_backNhanVat",2);
        }
        else
        {
            item[stt].GetComponent<Animation>().Play();
        }
    }
    void _NhanVatCuoi()
    {
        AudioManager.ins.KhenDepAction();
    }
    void _backNhanVat()
    {
        iTween.MoveTo(nhan_vat, iTween.Hash("x", 5.5f, "time", 0.3f, "easetype", iTween.EaseType.linear));
    }
    public bool CheckShowHelp(int t)
    {
        if (t == stt)
        {
            return true;
        }
        return false;
    }
}
