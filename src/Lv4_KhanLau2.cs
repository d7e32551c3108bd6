/*
 * Runs a two-spot version of the drag-to-wipe step. Prepare fills myAL with 0 and 1, and StartHold
 * shows help group 4 at the first spot left. Each wiped spot reports through checkSuccess. On the
 * second report the step ends: after a second the finished sprite appears, tweens to
 * pos_nhac_cu_done over 2 seconds, and index 2 goes to Lv4_NhacCuHong.ins. EndMove restores the
 * help or dims the icon depending on isDone.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class Lv4_KhanLau2 : CanHold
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

	public static Lv4_KhanLau2 ins;
	private bool isDone = false;
	private Renderer ren;
	private int num;
	/// <summary>
	/// Spot indices still to wipe; checkSuccess removes each reported one.
	/// </summary>
	ArrayList myAL = new ArrayList();

	public override void Prepare()
	{
        myAL.Add(0);
        myAL.Add(1);
        ins = this;
        ren = this.gameObject.GetComponent<Renderer>();
    }

	public override void StartHold()
	{
        iconObj.SetActive (false);
		helpItem.SetActive(true);
		helpUI.SetActive(false);
        CurHelp.ins.ShowHelpCusTom(4, (int)myAL[0]);
        // Passes 255 as the renderer alpha while dragging; EndMove passes 1.
        changeColor(255);
    }


	public override void Moving()
	{
       
    }


	public override void EndMove()
	{
		helpItem.SetActive(false);
        iconObj.SetActive (true);
        // Completion sets isDone before calling EndMove, so this branch dims the icon instead of
        // pulsing the help.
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
        // With num at 1, the increment in checkSuccess reaches 2 and finishes the step
        // immediately.
        num = 1;
        checkSuccess(3);
    }

    public void checkSuccess(int t)
    {
        num++;
        AudioManager.ins.PlaySingle("done", 0, false);
        // Two reports finish the step; for example, a first report of spot 0 leaves myAL as {1},
        // and the help moves to spot 1.
        if (num == 2)
		{
            isDone = true;
            AudioManager.ins.HoanThanhAction();
            helpItem.SetActive(false);
            EndMove();
            StartCoroutine(_waitComplete());
        }
		else
		{
            // Does nothing when t is not in the list, but num still counts the call.
            myAL.Remove(t);
            CurHelp.ins.ShowHelpCusTom(4, (int)myAL[0]);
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
        // The light shows for 0.5 seconds before the move starts.
        Invoke("MoveNhacCu", 0.5f);
    }

    void MoveNhacCu()
    {
        light.SetActive(false);
        TweenParms parms = new TweenParms();
        parms.Prop("position", pos_nhac_cu_done.position);
        parms.Prop("localScale", new Vector3(1, 1, 1));
        parms.OnComplete(_waitDoneNhacCuHong);
        HOTween.To(nhac_cu_done.transform, 2, parms);
    }

    void _waitDoneNhacCuHong()
    {
        AudioManager.ins.PlaySingle("done", 0, false);
        AudioManager.ins.HoanThanhAction();
        animator.SetTrigger("success");
        nhac_cu_done.SetActive(false);
        // Reports index 2, the third instrument, to Lv4_NhacCuHong.
        Lv4_NhacCuHong.ins.checkSuccess(2);      
        for (int i = 0; i < particleDone.Length; i++)
        {
            particleDone[i].SetActive(true);
        }
        // Resets the sprite position after hiding it, so a later reuse starts from
        // pos_nhac_cu_truoc_done.
        nhac_cu_done.transform.position = pos_nhac_cu_truoc_done.position;
    }
}
