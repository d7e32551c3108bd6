/*
 * Fruit that can be dragged into the blender, built on CanHold. Lv3_GoiYCongThuc sets stt to the
 * fruit's recipe slot. While held, the help shows the blender hint; the hint disappears when the
 * drag ends. checkSuccess disables the circle collider and plays the completion effect.
 */
using UnityEngine;

public class Lv3_KeoHoaQua : CanHold
{
    public GameObject helpItem;
    public int stt;
    public static Lv3_KeoHoaQua ins;
    private Renderer ren;
    private int num = 0;
    // Use this for initialization
    public override void Prepare ()
    {
        // Every fruit runs Prepare, so ins ends up as the last fruit prepared, not any particular
        // one.
        ins = this;
        ren = gameObject.GetComponent<Renderer>();
    }
	
    public override void StartHold ()
    {
        helpItem.SetActive(true);
        // Help case (4, 0) is shown each time a hold starts, whichever fruit is held.
        CurHelp.ins.ShowHelp(4,0);
    }
    public override void Moving ()
    {
    }
    public override void EndMove ()
    {
        helpItem.SetActive(false);
    }
    public override void FinishHold ()
    {
    }
    public override void End ()
    {
    }

    public void setCollider2D()
    {
        gameObject.GetComponent<Collider2D>().enabled = true;
    }

    public void TestComplete()
    {
        // num is set to 5 here, but checkSuccess never reads it or t.
        num = 5;
        checkSuccess(3);
    }

    public void checkSuccess(int t)
    {

        ControlHelp.ins.Move("UI", 1);
        helpItem.SetActive(false);
        Lv1_Son.ins.setCollider2D();
        gameObject.GetComponent<CircleCollider2D>().enabled = false;
        // Calls the shared completion effect after the item's colliders are updated.
        EffectComplete.ins.Complete();
        
        
    }
}
