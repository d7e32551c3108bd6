/*
 * Food item that can be dragged, built on CanHold. Its hint object is hidden while it is held and
 * shown again when the drag ends or the hold ends. checkSuccess finishes the item: it moves the
 * "UI" help, enables the collider on Lv1_Son.ins and turns off this item's circle collider.
 */
using UnityEngine;

public class Lv3_ChonMonAn : CanHold
{
    public GameObject helpItem;
    public int stt;
    public static Lv3_ChonMonAn ins;
    private Renderer ren;
    private int num=0;
    int[] numbers = { 0, 1, 2, 3, 4, 5 };
    // Use this for initialization
    public override void Prepare ()
    {
        // Each instance overwrites the static ins in Prepare, so ins points at whichever instance
        // ran Prepare last.
        ins = this;
        ren = gameObject.GetComponent<Renderer>();
    }

    public override void StartHold()
    {
        helpItem.SetActive(false);
    }
    public override void Moving()
    {
    }
    public override void EndMove()
    {
        helpItem.SetActive(true);
    }
    public override void FinishHold()
    {
    }
    public override void End()
    {
        helpItem.SetActive(true);
    }

    public void setCollider2D()
    {
        gameObject.GetComponent<Collider2D>().enabled = true;
    }

    public void TestComplete()
    {
        num = 5;
        checkSuccess(3);
    }

    public void checkSuccess(int t)
    {
        ControlHelp.ins.Move("UI", 1);
        helpItem.SetActive(false);
        Lv1_Son.ins.setCollider2D();

        // Turning off the circle collider stops this item being picked up again after success.
        gameObject.GetComponent<CircleCollider2D>().enabled = false;
    }
}
