/*
 * Drag item whose optional particle object is shown from StartHold and hidden in FinishHold and
 * End.
 */
using UnityEngine;

public class OnlyMove : CanHold {
	public GameObject particle;
	public override void FinishHold ()
	{
		if(particle)particle.SetActive(false);
	}
	public override void End ()
	{
		if(particle)particle.SetActive(false);
	}
	public override void Prepare ()
	{
		
	}
	
	public override void StartHold ()
	{
		if(particle)particle.SetActive(true);
	}
}
