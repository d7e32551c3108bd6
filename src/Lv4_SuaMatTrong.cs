/*
 * Handles dragging a piece to its place. Prepare sets ins and caches the renderer. StartHold hides
 * the icon, raises alpha and shows help 7, and EndMove restores the icon and help. checkSuccess
 * hides the help and shows the completion effect one second later.
 */
using UnityEngine;
using System.Collections;

public class Lv4_SuaMatTrong : CanHold
{
	public GameObject helpUI;
	public GameObject helpItem;
	public GameObject iconObj;
	public GameObject particle;

	public static Lv4_SuaMatTrong ins;


	private Renderer ren;

	public override void Prepare()
	{
        ins = this;
        ren = this.gameObject.GetComponent<Renderer>();
    }



	public override void StartHold()
	{
        iconObj.SetActive (false);
		helpItem.SetActive(true);
		helpUI.SetActive(false);
        CurHelp.ins.ShowHelp(7, 0);
		// Passes 255 as alpha while held; EndMove resets it to 1.
		changeColor (255);
    }


	public override void Moving()
	{
        
    }


	public override void EndMove()
	{
        helpItem.SetActive(false);
        iconObj.SetActive (true);
        particle.SetActive(false);
        // The help UI comes back on every release, since this step keeps no done flag.
        helpUI.SetActive (true);		
        changeColor (1);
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

   /// <summary>
   /// Starts the delayed completion; the help hides right away, and the effect follows one second
   /// later.
   /// </summary>
   public void checkSuccess()
   {
        helpItem.SetActive(false);
        StartCoroutine(_waitComplete());
    }
    
    IEnumerator _waitComplete()
    {
        yield return new WaitForSeconds(1f);
        EffectComplete.ins.Complete();
    }
}
