/*
 * Fills the CanHold hooks so that starting a hold shows helpItem only when va_cham reports that
 * this object's stt is the one it expects next; ending a move hides it again.
 */
using UnityEngine;

public class Lv8_KeoDoVat : CanHold {
    public Lv8_VaChamNhatDo va_cham;
    public GroupItem group;
    public GameObject helpItem;
    public int stt;
    public override void Prepare()
    {
    }
    public override void StartHold()
    {
        if(va_cham.CheckShowHelp(stt))
        {
            helpItem.SetActive(true);
        }
    }
    public override void Moving()
    {
    }
    public override void EndMove()
    {
        helpItem.SetActive(false);
    }
    public override void FinishHold()
    {
    }
    public override void End()
    {
    }

}
