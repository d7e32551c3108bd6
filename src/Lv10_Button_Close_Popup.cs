/*
 * Clicking closes popup stt through Lv10_GM_ClosePopup and shows the help item again, but only
 * while this component is enabled.
 */
using UnityEngine;

public class Lv10_Button_Close_Popup : MonoBehaviour {
	
	public int stt;

	public GameObject helpItem;
	void Start () {
	
	}

	void OnMouseDown(){
		// Lv10_LangHoa_Item disables this component once every bouquet item has been chosen, and
		// Lv10_Button_LH_Done takes over the same tick.
		if (GetComponent<Lv10_Button_Close_Popup> ().enabled) {
			Lv10_GM_ClosePopup.ins.ClosePopup (stt);
			helpItem.SetActive (true);
		}
	}
}
