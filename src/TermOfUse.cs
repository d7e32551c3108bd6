using UnityEngine;

/// <summary>
/// On the popups "TermOfUse1" and "TermOfUse2", which FullScreen closes at Escape.
/// </summary>
public class TermOfUse : MonoBehaviour {

	public void ClosePopup(){
		gameObject.SetActive (false);
	}
}
