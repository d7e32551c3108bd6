using UnityEngine;

/// <summary>
/// The headlight popup's cloth (tag lv1_khan_lau_popup); its particle shows while it wipes.
/// </summary>
public class Lv1_PopupKhanLau : CanHold
{
	public GameObject particle;

	public void showParticle (bool val) {
		particle.SetActive (val);
	}
}
