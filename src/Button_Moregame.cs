/*
 * Opens the fixed url through Application.OpenURL when this object's collider is clicked.
 */
using UnityEngine;

public class Button_Moregame : MonoBehaviour {

	private string url = "market://search?q=pub:veltenor+Studio";
	
		void OnMouseDown(){
		Application.OpenURL(url);
	}
}
