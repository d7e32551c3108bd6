/*
 * Drag handler that, while held, hides its icon, shows a help item, hides the shared help UI and
 * raises the material's alpha; release restores these and replays the icon animation.
 */
using UnityEngine;

public class Lv2_KeoNuocHoa : CanHold {

	public GameObject particle;
	public GameObject icon;
	public GameObject helpItem;

	Renderer ren;
	/// <summary>
	/// Never set, so EndMove always replays the icon animation.
	/// </summary>
	bool isDone;

	public override void Prepare(){
		ren = gameObject.GetComponent<Renderer>();
	}

	public override void StartHold(){
		icon.SetActive (false);
		helpItem.SetActive (true);
		ControlHelp.ins.HideHelpUI ();
		// Color is a struct, so the alpha is changed on a copy and the copy is assigned back to
		// the material. ren must already be fetched by Prepare.
		Color col = ren.material.color;
		col.a = 255;
		ren.material.color = col;
	}

	public override void Moving(){

	}

	public override void EndMove(){
		icon.SetActive (true);
		if (isDone) {
			iTween.ColorTo (
				icon,
				iTween.Hash (
					"a", 0.5f,
					"time", 0.1f
				)
			);
		} else {
			icon.GetComponent<Animation> ().Play ();
		}
		helpItem.SetActive (false);
		ControlHelp.ins.ShowHelpUI ();
		Color col = ren.material.color;
		col.a = 1;
		ren.material.color = col;
	}

	public override void FinishHold(){

	}

	public override void End(){

	}
}
