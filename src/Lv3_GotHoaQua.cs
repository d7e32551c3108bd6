/*
 * Tool for cutting fruit, built on CanHold. Its hints depend on Lv3_GM_GotHoaQua.ins.isCut.
 * Starting a hold always hides helpItem and shows helpGot only while a fruit is waiting. Finishing
 * a hold hides helpGot and brings back helpItem only if the fruit is still uncut.
 */
using UnityEngine;

public class Lv3_GotHoaQua : CanHold
{
    public GameObject helpItem, helpGot;
    void Start()
    {

    }

    public override void Prepare()
    {
    }

    public override void StartHold()
    {
        if (Lv3_GM_GotHoaQua.ins.isCut)
        {
            helpGot.SetActive(true);
        }
        helpItem.SetActive(false);
    }
    public override void Moving()
    {

    }
    public override void EndMove()
    {
    }
    public override void FinishHold()
    {
        helpGot.SetActive(false);
        if (Lv3_GM_GotHoaQua.ins.isCut)
        {
            helpItem.SetActive(true);
        }
    }

    public override void End()
    {

    }

    public void Done()
    {

    }
}
