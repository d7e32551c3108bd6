/*
 * Runs the optional OnClearFinish or OnFillFinish callback when the base eraser reports a finished
 * clear or fill.
 */
using UnityEngine;

public class CanErase : CanEraseable {

	public EventDelegate OnClearFinish;
	public EventDelegate OnFillFinish;
	
	public override void ClearFinish()
	{
		if (OnClearFinish != null)
			OnClearFinish.Execute ();
		Debug.Log ("Clear");
	}
	
	public override void FillFinish()
	{
		if (OnFillFinish != null)
			OnFillFinish.Execute ();
		Debug.Log ("Fill");
	}
}
