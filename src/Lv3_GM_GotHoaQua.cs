/*
 * Runs the fruit-cutting step and keeps its state in isCut, stt and num. A tap on a fruit button
 * calls ShowHoaQuaGot, which shows that fruit and sets isCut. CheckSuccess clears isCut and tweens
 * the fruit onto its plate slot. On the third success the cutting tool is disabled and the dishes
 * slide into place. Particles play, and finally this object hides itself and hands over to
 * Lv3_GoiYCongThuc.ShowHelp.
 */
using UnityEngine;
using System.Collections;

public class Lv3_GM_GotHoaQua : MonoBehaviour
{
    /// <summary>
    /// True while a chosen fruit waits to be cut. Lv3_GotQuaBT reads it to ignore new picks, and
    /// Lv3_GotHoaQua reads it to decide which hints to show.
    /// </summary>
    public bool isCut;
    public GameObject particle, helpItem;
    public GameObject[] icon_qua_got, ui_image, qua;
    public Sprite[] sp_qua;
    public Transform[] trans_done;
    public GameObject[] showObj;

    public GameObject dia_1, dia_2, caycao;
    public Transform done_hoa_qua;

    public GameObject[] particle_done;

    private int stt;

    public static Lv3_GM_GotHoaQua ins;
    void Start()
    {
        ins = this;
    }

    private int num;
    public void ShowHoaQuaGot(int t)
    {
        Debug.Log("qua - " + t);
        // stt remembers the current fruit so DiChuyeLenDia later moves the same one. Every array
        // indexed by t needs an entry at that index.
        stt = t;
        icon_qua_got[stt].SetActive(false);
        ui_image[t].SetActive(true);
        qua[t].SetActive(true);
        qua[t].GetComponent<SpriteRenderer>().sprite = sp_qua[t];
        helpItem.SetActive(true);
        CurHelp.ins.ShowHelpCusTom(8, 1);
        isCut = true;
    }

    public void CheckSuccess()
    {
        num++;

        isCut = false;
        AudioManager.ins.PlayMusic("done", 0);
        DiChuyeLenDia();
        // num only goes up, so the finale runs on exactly the third call. A fourth call would go
        // back to the "cut next" branch.
        if (num == 3)
        {
            AudioManager.ins.PlaySingle("effect", 2, false);
            helpItem.SetActive(false);
            particle.SetActive(true);
            StartCoroutine(_waitDone());
        }
        else
        {


            // Waits 1.5 s, the same length as the plate tween, before showing the next hint.
            StartCoroutine(_waitCutNext());


        }
    }

    void DiChuyeLenDia()
    {
        iTween.MoveTo(qua[stt], iTween.Hash("position", trans_done[stt].position, "time", 1.5f, "easetype", iTween.EaseType.easeInOutBack));
        iTween.ScaleTo(qua[stt], iTween.Hash("scale", new Vector3(0.4f, 0.4f, 0.4f), "time", 1.5f, "easetype", iTween.EaseType.easeInOutBack));

        ui_image[stt].SetActive(false);
    }

    IEnumerator _waitCutNext()
    {
        yield return new WaitForSeconds(1.5f);
        Debug.Log("_waitCutNext - " + num);
        helpItem.SetActive(true);
        CurHelp.ins.ShowHelpCusTom(8, 0);
    }

    IEnumerator _waitDone()
    {
        yield return new WaitForSeconds(1.5f);
        // Disabling the Lv3_GotHoaQua component on caycao stops it responding as a holdable tool
        // once all three fruits are done.
        caycao.GetComponent<Lv3_GotHoaQua>().enabled = false;
        iTween.MoveTo(dia_1, iTween.Hash("y", -3f, "time", 0.7f, "easetype", iTween.EaseType.easeInOutBack));
        iTween.MoveTo(caycao, iTween.Hash("x", 5f, "time", 0.7f, "easetype", iTween.EaseType.easeInOutBack));
        iTween.MoveTo(dia_2, iTween.Hash("position", done_hoa_qua.position, "time", 0.8f, "easetype", iTween.EaseType.easeInOutBack));
        // The two Invoke delays run from this point: particles at 0.8 s, when the dia_2 move ends,
        // and Done at 2 s.
        Invoke("showParticle", 0.8f);
        Invoke("Done", 2f);
    }

    void showParticle()
    {
        AudioManager.ins.PlaySingle("effect", 2, false);
        for (int a = 0; a < particle_done.Length; a++)
        {
            particle_done[a].SetActive(true);
        }
    }

    void Done()
    {
        for (int a = 0; a < showObj.Length; a++)
        {
            showObj[a].SetActive(true);
        }
        // Deactivating this object happens after showObj is shown and before the recipe step takes
        // over.
        gameObject.SetActive(false);
        Lv3_GoiYCongThuc.ins.ShowHelp();
    }
}
