/*
 * Builds the stage piece by piece. StartGame tweens frame 0 into place, and each call to
 * checkDungKhung from a correct drop brings in the next frame up to index 3. After that, each
 * nhan_vat object slides in, and the audience and the Lv9_ShowUI icons appear. DungKhung enables a
 * frame's drag script and help only after its 1-second tween.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Lv9_GM_GhepSanKhau : MonoBehaviour
{
    public GameObject[] nhan_vat;
    public Transform [] trans_nhan_vat;

    public GameObject[] khung_san_khau;
    public Transform[] trans_khung;
    public GameObject[] helpItemKhung;

    public GameObject khan_gia;

    public static Lv9_GM_GhepSanKhau ins;
    // Use this for initialization
    void Start ()
    {
        ins = this;
	}

    public void StartGame()
    {
        StartCoroutine(DungKhung(0));
    }
    IEnumerator DungKhung(int i)
    {
        iTween.MoveTo(khung_san_khau[i],iTween.Hash("position",trans_khung[i].position,"time",1f,"easetype",iTween.EaseType.easeInOutBounce));
        yield return new WaitForSeconds(0.5f);
        AudioManager.ins.PlayMusic("ui", 1);
        yield return new WaitForSeconds(0.5f);
        khung_san_khau[i].GetComponent<Lv9_KeoKhungSanKhau>().enabled = true;
        helpItemKhung[i].SetActive(true);
    }
    public void checkDungKhung(int i)
    {
        // Indices 0 to 3 are expected, so khung_san_khau, trans_khung and helpItemKhung need at
        // least four entries; the drop for index 3 ends the chain.
        if(i<3)
        {
            StartCoroutine(DungKhung(i + 1));
        }
        else
        {
            StartCoroutine(ShowNhanVat());
        }
    }
    IEnumerator ShowNhanVat()
    {
        for(int i=0;i<nhan_vat.Length;i++)
        {
            iTween.MoveTo(nhan_vat[i], iTween.Hash("position", trans_nhan_vat[i].position, "time", 1f, "easetype", iTween.EaseType.easeInOutBounce));
            yield return new WaitForSeconds(0.2f);
            AudioManager.ins.PlaySingle("effect",0);
            yield return new WaitForSeconds(0.2f);
        }
        yield return new WaitForSeconds(0.4f);
        ChangeBgSound.ins.Change();
        khan_gia.SetActive(true);
        Lv9_ShowUI.ins.ShowIcon();
    }

}
