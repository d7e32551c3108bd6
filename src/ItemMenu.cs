/*
 * Uses ShownItemMenu's item animation, with StartShow doing nothing extra.
 */
using UnityEngine;

public class ItemMenu : ShownItemMenu {

	public override void StartShow ()
	{


	}

}
