/*
 * Runs this level's scene transitions with timed iTween moves and sounds. showGamePlay stores the
 * chosen index in nv, hides bg_popup, and slides nhan_vat[nv] and UI_TrangPhuc into place.
 * CanhLamAnhThe later slides that same nhan_vat[nv] and both panels off to their trans_b_ targets,
 * then opens the Anh The popup one second on. HideGamePlay reads nv, so showGamePlay has to run
 * before CanhLamAnhThe. Other scripts reach the component through the static ins.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Lv5_GM_ChuyenCanh : MonoBehaviour
{
    public GameObject gamePlay;
    public GameObject UI_TrangPhuc;
    public GameObject UI_ITEM_TrangPhuc;
    public Transform trans_ui_trangphuc;
    public Transform trans_ui_item_trangphuc;
    public Transform trans_b_trangphuc;
    public Transform trans_b_item_trangphuc;
    public GameObject[] nhan_vat;
    public Transform pos_nhan_vat;
    public GameObject bg_popup;
    public GameObject title;
    public GameObject obj_chon_nhan_vat;
    public GameObject[] icon_chon_nv;

    #region AnhThe

    public GameObject UI_Anh_The;
    public Transform trans_ui_the;
    public GameObject popup_Anh_the;

    #endregion

    /// <summary>
    /// Assigned in Start, so it stays unset until this component's Start has run.
    /// </summary>
    public static Lv5_GM_ChuyenCanh ins;
    /// <summary>
    /// Index into nhan_vat, written by showGamePlay and read again by HideGamePlay.
    /// </summary>
    private int nv;

    void Start ()
    {
        ins = this;
    }

    public void showGamePlay (int i)
    {
        nv = i;
        bg_popup.SetActive (false);
        StartCoroutine (ShowUI());
    }

    /// <summary>
    /// Staggers the entrance. The nhan_vat slide starts at 0 s, the first sound plays at 0.4 s, the
    /// panel starts moving at 0.5 s and the second sound plays at 0.7 s, all while the 1.5 s slide
    /// is still running.
    /// </summary>
    IEnumerator ShowUI()
    {
        iTween.MoveTo (nhan_vat[nv], iTween.Hash ("x", pos_nhan_vat.position.x, "time", 1.5f, "easetype", iTween.EaseType.easeOutBack));
        yield return new WaitForSeconds (0.4f);
        AudioManager.ins.PlaySingle ("ui", 1, false);
        yield return new WaitForSeconds (0.1f);
        iTween.MoveTo (UI_TrangPhuc, iTween.Hash ("position", trans_ui_trangphuc.position, "time", 0.5f, "easetype", iTween.EaseType.easeInOutBack));
        yield return new WaitForSeconds (0.2f);
        AudioManager.ins.PlaySingle ("ui", 1, false);
    }

    public void CanhLamAnhThe ()
    {
        StartCoroutine (HideGamePlay());
        // One second is when UI_TrangPhuc, which starts at 0.7 s and moves for 0.3 s, reaches its
        // target. UI_ITEM_TrangPhuc ends at 1.1 s and the 1.5 s nhan_vat slide is still running
        // when the popup opens.
        Invoke ("PopupAnhThe", 1f);
    }

    IEnumerator HideGamePlay ()
    {
        AudioManager.ins.PlayMusic ("ui", 1);
        // The x value 6 is a fixed world x, not a transform target like the other moves.
        iTween.MoveTo (nhan_vat[nv], iTween.Hash ("x", 6, "time", 1.5f, "easetype", iTween.EaseType.easeOutBack));
        yield return new WaitForSeconds (0.7f);
        iTween.MoveTo (UI_TrangPhuc, iTween.Hash ("position", trans_b_trangphuc.position, "time", 0.3f, "easetype", iTween.EaseType.easeInOutBack));
        yield return new WaitForSeconds (0.1f);
        iTween.MoveTo (UI_ITEM_TrangPhuc, iTween.Hash ("position", trans_b_item_trangphuc.position, "time", 0.3f, "easetype", iTween.EaseType.easeInOutBack));
    }

    void PopupAnhThe ()
    {
        AudioManager.ins.PlayMusic ("effect", 0);
        bg_popup.SetActive (true);
        iTween.MoveTo (UI_Anh_The, iTween.Hash ("position", trans_ui_the.position, "time", 0.5f, "easetype", iTween.EaseType.easeInOutBack));
        popup_Anh_the.SetActive (true);
    }
}
