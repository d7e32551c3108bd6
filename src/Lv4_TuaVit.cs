/*
 * Runs the screwdriver step. StartHold shows help 3, and a release before the step is done shows
 * help 2 again. Lv4_VaChamTuaVit calls checkSuccess when the screw is done. The first call stops
 * the looping sound, unlocks nextAction and moves the help to the UI. It then destroys this
 * object.
 */
using UnityEngine;
using System.Collections;

public class Lv4_TuaVit : CanHold
{	
	public GameObject helpUI;
	public GameObject helpItem;
	public GameObject nextAction;
	public GameObject nextIcon;
	public GameObject icon;
	public static Lv4_TuaVit ins;
    int num;
    ArrayList myAL = new ArrayList();

    public override void Prepare()
	{
        myAL.Add(0);
        myAL.Add(1);
        ins = this;
    }

	public override void StartHold()
	{
		helpItem.SetActive(true);
		helpUI.SetActive(false);
		CurHelp.ins.ShowHelpCusTom(3, 0);
	}

	public override void Moving()
	{
	}

	public override void EndMove()
	{
    }

	public override void FinishHold()
	{
        // num reaches 1 only through checkSuccess, so releasing before that brings the drag help
        // back.
        if (num != 1)
        {
            helpItem.SetActive(true);
            CurHelp.ins.ShowHelpCusTom(2, 0);
        }
    }

	public override void End()
	{
    }

	public void setCollider2D()
	{
        this.gameObject.GetComponent<Collider2D>().enabled = true;
	}

    public void TestComplete()
    {
        // Resetting to 0 makes the following increment hit 1 and finish at once.
        num = 0;
        checkSuccess(3);
    }
    public void checkSuccess(int t)
    {
        num++;
        if (num == 1)
        {   
            helpItem.SetActive(false);
            icon.SetActive(true);
            // Stops the looping effect 5 that Lv4_VaChamTuaVit starts on contact.
            AudioManager.ins.StopSingle("effect", 5);
            nextAction.GetComponent<Collider2D>().enabled = true;
            nextIcon.GetComponent<Animation>().Play("HelpScale");
            helpUI.SetActive(true);
            // The help UI object stays active, but its own sprite is hidden.
            helpUI.GetComponent<SpriteRenderer>().enabled = false;
            ControlHelp.ins.Move("UI",0);
            // Destroys the whole object, so the finish runs only once.
            Destroy(this.gameObject);
        }
    }
}
