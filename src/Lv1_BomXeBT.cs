/*
 * Pump button: a click hides its help and icon and moves the pump through Lv1_BomXe. checkSuccess
 * counts progress in num. At 2 it plays the character's success, shows the faded help icon and
 * points help at the next step. It also enables the welding colliders, fixes every wheel and locks
 * this button. Any other count just plays a done sound.
 */
using UnityEngine;

public class Lv1_BomXeBT : MonoBehaviour {

	public GameObject help;
	public GameObject icon;
	public GameObject next_icon;
	public GameObject[] bx_Done;
	public GameObject[] bx_Hong;
	public static Lv1_BomXeBT ins;
	int num = 0;
	void Start () {
		ins = this;
	}

	void OnMouseDown(){
		
		help.SetActive (false);
		icon.SetActive (false);
		gameObject.GetComponent<Collider2D> ().enabled = false;
		Lv1_BomXe.ins.Move ();
	}

	public void TestComplete(){
		// Setting 1 lets the increment in checkSuccess reach 2 and complete at once.
		num = 1;	
		checkSuccess ();
	}

	public void checkSuccess(){
		Debug.Log (num);
		// Example: starting at 0, the first call makes 1 and only plays a sound; the second makes
		// 2 and completes.
		num++;
		if (num == 2) {
			Lv1_NhanVat.ins.Success ();
			help.SetActive (true);
			icon.SetActive (true);
			iTween.ColorTo (icon, iTween.Hash ("a", 0.5f, "time", 0.1f));
			ControlHelp.ins.Move ("UI", 0);
			Lv1_HanXe.ins.setCollider2D ();
			next_icon.GetComponent<Animation> ().Play ();
			for (int a = 0; a < bx_Done.Length; a++) {
				bx_Done [a].SetActive (true);
				bx_Hong [a].SetActive (false);
			}
			gameObject.GetComponent<Collider2D> ().enabled = false;
		}else{
			AudioManager.ins.PlayMusic ("done", 0);
		}
	}
}
