/*
 * Fills the CanHold hooks so that starting a hold shows helpItem and hides helpCur, and ending a
 * move hides both. HideHelp hides helpItem from outside, and stt identifies this object to
 * Lv8_VaChamChiaKhoa.
 */
using UnityEngine;

public class Lv8_KeoChiaKhoa : CanHold
{
    public GameObject helpItem,helpCur;
    public int stt;

    public override void Prepare()
    {
    }
    public override void StartHold()
    {
        helpItem.SetActive(true);
        helpCur.SetActive(false);
    }
    public override void Moving()
    {
    }
    public override void EndMove()
    {
        helpItem.SetActive(false);
        helpCur.SetActive(false);
    }
    public override void FinishHold()
    {
    }
    public override void End()
    {
    }
    public void HideHelp()
    {
        helpItem.SetActive(false);
    }
}
