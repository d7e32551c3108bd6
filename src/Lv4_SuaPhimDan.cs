/*
 * Shows help for one key while it is being held, then asks Lv4_CheckDonePhimDan to refresh its
 * help on release.
 */
using UnityEngine;

public class Lv4_SuaPhimDan : CanHold {
    public GameObject helpItem;
    /// <summary>
    /// One-based key number; the help index and the match in Lv4_VaChamPhimDan subtract 1 from it.
    /// </summary>
    public int stt;

    public override void Prepare()
    {
    }

    public override void StartHold()
    {
        helpItem.SetActive(true);
        CurHelp.ins.ShowHelpCusTom(0, stt-1);
    }

    public override void Moving()
    {     
    }

    public override void EndMove()
    {
    }

    public override void FinishHold()
    {
        Lv4_CheckDonePhimDan.ins.ShowHelp();
    }

    public override void End()
    {
    }
}
