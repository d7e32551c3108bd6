/*
 * A CanHold override that counts two successes through checkSuccess. StartHold hides iconObj and
 * helpUI, shows helpItem and sets the material alpha. EndMove restores iconObj and hides the
 * particle, and shows helpUI again until isDone. The first success removes its index from myAL and
 * points Lv4_HelpXitNuoc at the remaining one. The second success marks isDone, closes the hold,
 * and after 1 s closes popup and UI, shows nhac_cu_done with sp_nhac_cu_done and tweens it into
 * place. When that tween ends, Lv4_NhacCuHong.ins.checkSuccess(0) is called and every particleDone
 * object is shown.
 */
using UnityEngine;
using System.Collections;

public class Lv4_KhanLau : CanHold {
	public GameObject icon;
	public GameObject helpUI;
	public GameObject helpItem;
	public GameObject iconObj;
	public GameObject particle;
	public GameObject helpKhanLau;
	public GameObject popup;
	public GameObject UI;
	public Animator animator;
	public Transform pos_nhac_cu_done;
	public Transform pos_nhac_cu_truoc_done;
	public GameObject nhac_cu_done;
	public Sprite sp_nhac_cu_done;
	public GameObject light;
	public GameObject[] particleDone;
	private bool isDone;
	private Renderer ren;
	private int num;
	private System.Collections.ArrayList myAL = new System.Collections.ArrayList ();

	// Use this for initialization
	public override void Prepare () {
		myAL.Add (0);
		myAL.Add (1);
		ren = this.gameObject.GetComponent<Renderer>();
	}

	public override void StartHold () {
		iconObj.SetActive (false);
		helpItem.SetActive (true);
		helpUI.SetActive (false);
		changeColor (255f);
	}

	public override void Moving () {

	}

	public override void EndMove () {
		helpItem.SetActive (false);
		iconObj.SetActive (true);
		if (isDone) {
            iTween.ColorTo (iconObj,iTween.Hash("a",0.5f, "time", 0.1f ));
		}
		particle.SetActive (false);
		if (!isDone) {
			helpUI.SetActive (true);
			icon.GetComponent<Animation> ().Play ("HelpScale");
		}
		changeColor (1f);
	}

	public override void FinishHold () {

	}

	public override void End () {
		iconObj.SetActive (true);
		particle.SetActive (false);
	}

	public void changeColor(float color_a)
	{
		// Reading ren.material gives this renderer its own material instance, so the alpha change
		// affects only this object.
		Color color = ren.material.color;
		color.a = color_a;
		ren.material.color = color;
	}

	public void showParticle(bool val)
	{
		particle.SetActive (val);
	}

	public void setCollider2D()
	{
		this.gameObject.GetComponent<Collider2D> ().enabled = true;
	}

	public void checkSuccess(int t)
	{
		num++;
		AudioManager.ins.PlaySingle ("done", 0, false);
		if (num == 2) {
			isDone = true;
			AudioManager.ins.HoanThanhAction ();
			// EndMove runs after isDone is set, so it fades iconObj to 0.5 alpha and skips
			// reopening helpUI.
			EndMove ();
			helpItem.SetActive (false);
			StartCoroutine (_waitComplete ());
		} else {
			myAL.Remove (t);
			// With pending {0, 1}, a success for 0 leaves {1}, so the hint moves to Move(1).
			Lv4_HelpXitNuoc.ins.Move ((int)myAL [0]);
		}
	}

	IEnumerator _waitComplete()
	{
		yield return new WaitForSeconds (1f);
		AudioManager.ins.PlaySingle ("effect", 6, false);
		popup.SetActive (false);
		UI.SetActive (false);
		ControlHelp.ins.BackStart ();
		nhac_cu_done.SetActive (true);
		nhac_cu_done.GetComponent<SpriteRenderer> ().sprite = sp_nhac_cu_done;
		light.SetActive (true);
		// The light stays on for 0.5 s before MoveNhacCu turns it off and starts the 2 s tween.
		Invoke ("MoveNhacCu",0.5f);
	}

    void MoveNhacCu()
    {
        light.SetActive (false);
        Holoville.HOTween.TweenParms tp = new Holoville.HOTween.TweenParms ();
        tp.Prop ("position", pos_nhac_cu_done.position);
		tp.Prop ("localScale", new Vector3(1f,1f,1f));
        tp.OnComplete(_waitDoneNhacCuHong);
        Holoville.HOTween.HOTween.To (nhac_cu_done.transform, 2f, tp);
    }

    void _waitDoneNhacCuHong()
    {
		AudioManager.ins.PlaySingle ("done", 0, false);
		AudioManager.ins.HoanThanhAction ();
        animator.SetTrigger("success");
        nhac_cu_done.SetActive (false);
		Lv4_NhacCuHong.ins.checkSuccess (0);
		for (int i = 0; i < particleDone.Length; i++) {
			particleDone [i].SetActive (true);
		}
		// Once hidden, the object is put back at pos_nhac_cu_truoc_done, so it starts from there
		// if shown again.
		nhac_cu_done.transform.position = pos_nhac_cu_truoc_done.position;
    }
}
