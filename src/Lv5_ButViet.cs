/*
 * Animates a pen filling three UI images in turn: the chosen character's name, a birth date, then
 * a tick. showButViet slides the pen in once, and each _DoneViet call then advances action through
 * empty, ten, ngay_sinh and tick. At each stage the pen moves to the next start point, and one
 * second later Viet begins a pass that slides it along x while Update grows the current image's
 * fillAmount. Each pass calls _DoneViet again after three seconds, and the last stage moves the
 * pen away and reports slot 3 to Lv5_GM_AnhThe.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lv5_ButViet : MonoBehaviour {

	public Animator animator_but;
	public Image[] ten;
	public Image ngay_sinh;
	public Image tick;
	public GameObject[] obj_ten;
	public GameObject obj_ngay_sinh;
	public GameObject obj_tick;
	public Transform[] pos_ten;
	public Transform[] pos_ngay_sinh;
	public Transform[] pos_tick;
	public Transform pos_show;
	public GameObject icon_UI;
	public GameObject but;

	public static Lv5_ButViet ins;

	private bool isOne = false;
	public bool isActive = false;
	private float move_x_end = 0;
	private float move_time = 0;
	private int nv;
	private string action = string.Empty;
	/// <summary>
	/// Fill added per frame while writing, so speed follows frame rate: at 0.0061 an image fills
	/// after about 164 frames.
	/// </summary>
	public float time = 0.0061f;

	void Start () {
		ins = this;
	}

	public void setNhanVat(int i){
		nv = i;
		ten[i].gameObject.SetActive(true);
		if(i == 1){
			move_time = 3;
		}
	}

	public void showButViet(){
		AudioManager.ins.PlayMusic("ui",0);
		if(!isOne){
			// The character index is read from Lv5_GM_AnhThe, so its setNhanVat must already have
			// run.
			setNhanVat(Lv5_GM_AnhThe.ins.nv);
			isOne = true;
			icon_UI.GetComponent<Animation>().enabled = false;
			icon_UI.transform.localRotation = Quaternion.Euler(0,0,0);
			icon_UI.transform.localScale = new Vector3(1,1,1);
			iTween.MoveTo(gameObject,iTween.Hash("position",pos_show.position,"time",1f,"easetype",iTween.EaseType.linear));
			Invoke("activeAnimator",1);
		}
	}

	void activeAnimator(){
		but.GetComponent<Animator>().enabled = true;
		but.GetComponent<Animator>().SetTrigger("idle");
	}

	void Viet(){
		isActive = true;
		animator_but.enabled = true;
		AudioManager.ins.PlaySingleLoop("effect",3);
		iTween.MoveTo(gameObject,iTween.Hash("x",move_x_end,"time",move_time,"easetype",iTween.EaseType.linear));
		// The pass ends after a fixed three seconds, regardless of move_time or whether the fill
		// has reached 1.
		Invoke("_DoneViet",3);
	}

	void Update () {
		if(isActive){
			if(ten[nv].fillAmount < 1 && action == "ten"){
				ten[nv].fillAmount += time;
			}
			if(ngay_sinh.fillAmount < 1 && action == "ngay_sinh"){
				ngay_sinh.fillAmount += time;
			}
			if(tick.fillAmount < 1 && action == "tick"){
				tick.fillAmount += time;
			}
		}
	}

	public void _DoneViet(){
		AudioManager.ins.StopSingle("effect",3);
		AudioManager.ins.PlayMusic("done",0);
		animator_but.enabled = false;
		isActive = false;
		// The first call, with action still empty, writes nothing: it only sets up the name stage.
		if(action == string.Empty){
			action = "ten";
			move_x_end = pos_ten[1].position.x;
			if(nv == 1){
				move_time = 2.7f;
			}
			else{
				move_time = 2.7f;
			}
			changeAction(pos_ten[0].position);
		}
		else if(action == "ten"){
			ten[nv].gameObject.SetActive(false);
			obj_ten[nv].SetActive(true);
			action = "ngay_sinh";
			move_time = 4;
			move_x_end = pos_ngay_sinh[1].position.x;
			changeAction(pos_ngay_sinh[0].position);
		}
		else if(action == "ngay_sinh"){
			ngay_sinh.gameObject.SetActive(false);
			obj_ngay_sinh.SetActive(true);
			action = "tick";
			move_time = 2.5f;
			move_x_end = pos_tick[1].position.x;
			changeAction(pos_tick[0].position);
		}
		else{
			tick.gameObject.SetActive(false);
			obj_tick.SetActive(true);
			iTween.MoveTo(gameObject,iTween.Hash("x",5f,"time",0.3f,"easetype",iTween.EaseType.linear));
			Lv5_GM_AnhThe.ins.CheckDone(3);
		}
	}

	void changeAction(Vector3 pos){
		iTween.MoveTo(gameObject,iTween.Hash("position",pos,"time",1f,"easetype",iTween.EaseType.linear));
		Invoke("_DoneChange",1);
	}

	void _DoneChange(){
		Viet();
	}
}
