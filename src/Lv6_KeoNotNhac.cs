/*
 * Responds to CanHold callbacks. StartHold turns on help for every Lv6_VaChamNotNhac in va_cham,
 * hides icon and tweens alpha to 255. EndMove reverses all three, tweening alpha to 1.
 * Lv6_ChuyenNotNhac writes vt and icon, uses vt to pick the end slot and uses stt to choose the
 * icon's sprite.
 */
using UnityEngine;

public class Lv6_KeoNotNhac : CanHold
{
    public Lv6_VaChamNotNhac[] va_cham;
    public GameObject icon;
    public GameObject helpItem;
    public int stt;
    public int vt;

    public override void Prepare ()
    {
    }

    public override void StartHold ()
    {
        _ShowHideHelp (true);    
        icon.SetActive (false);
        iTween.ColorTo (this.gameObject, iTween.Hash ("a", 255, "time", 0.1f));
    }

    public override void Moving ()
    {        
    }

    public override void EndMove ()
    {
        _ShowHideHelp (false);
        icon.SetActive (true);
        iTween.ColorTo (this.gameObject, iTween.Hash ("a", 1, "time", 0.1f));
    }

    public override void FinishHold ()
    {            
    }

    public override void End ()
    {
    }

    public void _ShowHideHelp (bool val)
    {
        for (int i = 0; i < va_cham.Length; i++)
        {
            va_cham[i].ShowHelp (val);
        }
    }
}
