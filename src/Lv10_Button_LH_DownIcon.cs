/*
 * Clicking applies option stt of item kind lh to the bouquet through Lv10_LangHoa_Item.
 */
using UnityEngine;

public class Lv10_Button_LH_DownIcon : MonoBehaviour {
	public LH_ITEM lh;
	public int stt;
	void OnMouseDown(){
		Lv10_LangHoa_Item.ins.ChangeItem (lh,stt);
	}
}
