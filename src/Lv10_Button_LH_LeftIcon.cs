/*
 * Clicking plays a UI sound and this icon's animation, then raises icon group stt through
 * Lv10_LangHoa_GM.
 */
using UnityEngine;

public class Lv10_Button_LH_LeftIcon : MonoBehaviour {

	public int stt;

	void OnMouseDown(){
		AudioManager.ins.PlayMusic ("ui", 0);
		GetComponent<Animation> ().Play ();
		Lv10_LangHoa_GM.ins.callIconUp (stt);
	}
}
