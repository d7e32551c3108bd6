/*
 * Button that shows sprite id on chan_sp, with its particles, when run.
 */
using UnityEngine;
using ExorPlugin;

public class ChoseSprite : ButtonOneClick {
	public ChangeSprite chan_sp;
	public int id;

	public override void prepare ()
	{
	}

	public override void run ()
	{
		chan_sp.Change (id, true);
	}
}
