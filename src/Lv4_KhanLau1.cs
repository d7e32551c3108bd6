/*
 * Runs a drag-to-wipe step with four spots. StartHold points the help at the first spot still to
 * wipe, and each collider that reports a spot calls checkSuccess. The fourth report starts a timed
 * finale: it hides the popup and UI, shows a finished sprite and tweens it to pos_nhac_cu_done
 * over 2 seconds. It then reports index 1 to Lv4_NhacCuHong.ins. myAL lists the spot indices still
 * to wipe and num counts the reports. Prepare sets ins so the colliders can reach this object.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class Lv4_KhanLau1 : CanHold
{
    public GameObject icon;
	public GameObject helpUI;
	public GameObject helpItem;
	public GameObject iconObj;
	public GameObject particle;
    public GameObject popup;
    public GameObject UI;
    public Animator animator;
    public Transform pos_nhac_cu_done;
    public Transform pos_nhac_cu_truoc_done;
    public GameObject nhac_cu_done;
    public Sprite sp_nhac_cu_done;
    public GameObject light;
    public GameObject[] particleDone;

	public static Lv4_KhanLau1 ins;
	private bool isDone = false;
	private Renderer ren;
	private int num;
	/// <summary>
	/// Holds the boxed ints 0 to 3 added in Prepare; checkSuccess removes each reported index, and
	/// element 0 picks the next help target.
	/// </summary>
	ArrayList myAL = new ArrayList();

	public override void Prepare()
	{
        myAL.Add(0);
        myAL.Add(1);
        myAL.Add(2);
        myAL.Add(3);
		ins = this;
        ren = this.gameObject.GetComponent<Renderer>();
    }

	public override void StartHold()
	{
        iconObj.SetActive (false);
		helpItem.SetActive(true);
		helpUI.SetActive(false);
        // Shows help group 8 at the lowest remaining spot; Prepare must have filled myAL first, or
        // reading element 0 throws.
        CurHelp.ins.ShowHelpCusTom(8, (int)myAL[0]);
        // Sets alpha to the value passed, 255 here; EndMove sets it back to 1.
        changeColor(255);        
    }


	public override void Moving()
	{
       
    }


	public override void EndMove()
	{
		helpItem.SetActive(false);
        iconObj.SetActive (true);
        // checkSuccess sets isDone before it calls EndMove, so on completion the icon fades to
        // half alpha instead of pulsing the help again.
        if (isDone)
        {
            iTween.ColorTo(iconObj, iTween.Hash("a", 0.5f, "time", 0.1f));
        }
        particle.SetActive(false);
        if (!isDone)
        {
            helpUI.SetActive(true);
            icon.GetComponent<Animation>().Play("HelpScale");	
		}
        changeColor(1);
    }

	public override void FinishHold()
	{
    }

	public override void End()
	{
        iconObj.SetActive(true);
		particle.SetActive(false);
    }

	public void changeColor (float color_a)
	{
		Color color = ren.material.color;
        color.a = color_a;

        ren.material.color = color;
    }

	public void showParticle(bool val)
	{
		particle.SetActive(val);
	}

	public void setCollider2D()
	{
        this.gameObject.GetComponent<Collider2D>().enabled = true;
	}

    public void TestComplete()
    {
        // Setting num to 3 makes the next increment reach 4, so the finale runs at once.
        num = 3;
        checkSuccess(3);
    }

    public void checkSuccess(int t)
	{
        num++;
        AudioManager.ins.PlaySingle("done", 0, false);
        // Each call plays the done sound; for example, reports for spot 2 and then spot 0 leave
        // myAL as {1,3} and num at 2, with the help pointing at spot 1.
        if (num == 4)
		{
            isDone = true;
            AudioManager.ins.HoanThanhAction();
            EndMove();
            helpItem.SetActive(false);
            StartCoroutine(_waitComplete());
        }
		else
		{
            // ArrayList.Remove drops the first equal boxed value and does nothing when t is
            // absent.
            myAL.Remove(t);
            CurHelp.ins.ShowHelpCusTom(8, (int)myAL[0]);
        }
	}
    

    IEnumerator _waitComplete()
    {
        yield return new WaitForSeconds(1f);
        AudioManager.ins.PlaySingle("effect", 6, false);
        popup.SetActive(false);
        UI.SetActive(false);
        ControlHelp.ins.BackStart();
        nhac_cu_done.SetActive(true);
        nhac_cu_done.GetComponent<SpriteRenderer>().sprite = sp_nhac_cu_done;
        light.SetActive(true);
        // The light stays visible for half a second before MoveNhacCu hides it and starts the
        // tween.
        Invoke("MoveNhacCu", 0.5f);
    }

    void MoveNhacCu()
    {
        light.SetActive(false);
        TweenParms parms = new TweenParms();
        parms.Prop("position", pos_nhac_cu_done.position);
        parms.Prop("localScale", new Vector3(1, 1, 1));
        parms.OnComplete(_waitDoneNhacCuHong);
        // Tweens position and scale together over 2 seconds; the callback runs once the tween
        // completes.
        HOTween.To(nhac_cu_done.transform, 2, parms);
    }

    void _waitDoneNhacCuHong()
    {
        AudioManager.ins.PlaySingle("done", 0, false);
        AudioManager.ins.HoanThanhAction();
        animator.SetTrigger("success");
        nhac_cu_done.SetActive(false);
        // Index 1 marks this instrument as fixed in Lv4_NhacCuHong.
        Lv4_NhacCuHong.ins.checkSuccess(1);      
        for (int i = 0; i < particleDone.Length; i++)
        {
            particleDone[i].SetActive(true);
        }
        // Puts the now hidden sprite back at its starting position.
        nhac_cu_done.transform.position = pos_nhac_cu_truoc_done.position;
    }
}
