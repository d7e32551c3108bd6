/*
 * Responds to CanHold callbacks. StartHold shows helpItem and stops the looping Animation, and
 * EndMove hides helpItem and plays the Animation again. Lv6_VaChamLoiBaiHat compares stt with its
 * own to accept only the matching target.
 */
using UnityEngine;

public class Lv6_KeoLoiBaiHat : CanHold
{
    public GameObject helpItem;

    public int stt;
    public override void Prepare ()
    {
        
    }

    public override void StartHold ()
    {
        helpItem.SetActive (true);
        GetComponent<Animation> ().Stop ();
    }

    public override void Moving ()
    {
        
    }

    public override void EndMove ()
    {
        helpItem.SetActive (false);
        GetComponent<Animation> ().Play ();
    }

    public override void FinishHold ()
    {
        
    }

    public override void End ()
    {
        
    }
}
