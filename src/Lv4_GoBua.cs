/*
 * Drives this object through strikes on one of two targets, chosen by action(stt). Move tweens it
 * over 1 s to action_1[num] or action_2[num]. _end counts the strike, lowers trong_hong[stt]'s
 * alpha by 0.15 and schedules the next Move 1 s later. After the third strike, _done clears that
 * target, shows its particle and hands control back to Lv4_HoldBua. After the second target, it
 * tweens this object down to y -5, and Complete unlocks nextAction.
 */
using UnityEngine;

public class Lv4_GoBua : MonoBehaviour {
	public GameObject helpUI;
	public GameObject helpItem;
	public GameObject nextAction;
	public GameObject nextIcon;
	public GameObject icon;
	public GameObject showIcon;
	public GameObject[] particle;
	public GameObject[] trong_hong;
	public Transform[] action_1;
	public Transform[] action_2;
	public static Lv4_GoBua ins;
	private int check_done;
	private int stt;
	private int num;
	private float color = 1f;

	// Use this for initialization
	void Start () {
		ins = this;
	}

	public void PlayAudio()
	{
		AudioManager.ins.PlaySingle ("effect", 4, false);
	}
		
	public void action (int i) {
		stt = i;
		Move ();
	}

	void Move ()
    {
        Holoville.HOTween.TweenParms tp = new Holoville.HOTween.TweenParms ();
		// stt 0 picks the action_1 path; any other value picks action_2.
		if (stt == 0) //cang ra
        {
            tp.Prop ("position", action_1 [num].position);
		} else { //thu vao
            tp.Prop("position", action_2 [num].position);
		}
		if (num <= 3) {
			tp.OnComplete(_end);
		} else {
			tp.OnComplete(_done);
		}
        Holoville.HOTween.HOTween.To (transform, 1f, tp);
		this.gameObject.GetComponent<Animator> ().enabled = false;
	}

	void _end()
	{
		this.gameObject.GetComponent<Animator> ().enabled = true;
		if (num < 3) {
			num++;
			// Alpha steps from 1 to 0.85, then 0.7, then 0.55 over the three strikes, and _done
			// then sets it to 0.
			color -= 0.15f;
			Invoke ("_color", 0.5f);
			// num reaches 3 only after the third strike, which ends the target instead of
			// scheduling another Move.
			if(num == 3)
			{
				AudioManager.ins.PlayMusic ("done", 0);

				this.gameObject.GetComponent<BoxCollider2D> ().enabled = true;
				this.gameObject.GetComponent<CircleCollider2D> ().enabled = true;
				Invoke ("_done", 1f);
			}
			else
			{
				Invoke ("Move", 1f);
			}
		} 
	}

	void _color()
	{
        iTween.ColorTo (trong_hong [stt], iTween.Hash ("a", color, "time", 0.1f));
	}

	void _done()
	{
		check_done++;
		// Resetting num and color lets the second target start from its first slot at full alpha.
		num = 0;
		color = 1f;
		this.gameObject.GetComponent<Animator> ().enabled = false;
        iTween.ColorTo (trong_hong [stt], iTween.Hash ("a", 0, "time", 0.1f));
		particle [stt].SetActive (true);
		// check_done counts finished targets: the first hands back to holding, and the second ends
		// the sequence.
		if (check_done == 2) {
			AudioManager.ins.PlayMusic ("ui", 1);
            iTween.MoveTo (this.gameObject, iTween.Hash ("y", -5f, "time", 3f));
			Invoke ("Complete", 0.5f);
		}
		else
		{
			GetComponent<Lv4_HoldBua> ().enabled = true;
            this.gameObject.GetComponent<Lv4_HoldBua>()._returndone(stt);
			helpItem.SetActive (true);
			CurHelp.ins.ShowHelpCusTom (5, 0);
		}
	}

	void Complete()
	{
        iTween.ColorTo (showIcon, iTween.Hash ("a", 0.5f, "time", 0.1f));
		icon.GetComponent<Collider2D> ().enabled = false;
		nextAction.GetComponent<Lv4_SuaMatTrong> ().enabled = true;
		nextIcon.GetComponent<Animation> ().Play ("HelpScale");
		helpUI.SetActive (true);
		helpUI.GetComponent<SpriteRenderer> ().enabled = false;
		ControlHelp.ins.Move ("UI", 0);
	}
}
