/*
 * A draggable cup shard built on CanHold. Picking it up hides the puzzle-wide hints and shows this
 * shard's own help; dropping it hides its own help and restores the puzzle hint.
 */
using UnityEngine;

public class Lv10_KeoManhVoCup : CanHold {
	public GameObject helpItem;
	public int stt;

    public override void Prepare()
    {
        
    }
    public override void StartHold()
    {
        Lv10_GM_GhepCup.ins.HideHelp();
        helpItem.SetActive(true);
    }
    public override void Moving()
    {
        
    }
	public override void EndMove()
	{ 
        Lv10_GM_GhepCup.ins.ShowHelp();
        helpItem.SetActive(false);
    }
    public override void FinishHold()
	{
       
    }
    public override void End()
    {
        
    }


	/// <summary>
	/// Called by Lv10_VaChamManhVoCup just before this shard is destroyed on a match.
	/// </summary>
	public void HideHelp(){
		helpItem.SetActive (false);
	}
}
