/*
 * Swings a help pointer 0.22 units along x with HOTween, one second each way, each tween's
 * OnComplete starting the other. Move or BackStart set is_Move and a target transform. At the next
 * turn of the loop _move jumps at once to the target with a zero-length tween and restarts the
 * swing from there. The sprite is hidden for "UI" targets and for BackStart, and shown again when
 * the jump lands.
 */
using UnityEngine;
using Holoville.HOTween;

public class ControlHelp : MonoBehaviour {

	public GameObject pos_start;
	public GameObject[] pos_move;
	public GameObject[] pos_vethan;

	public static ControlHelp ins;

	Transform trans_start;

	Transform trans_end;

	Transform trans_move;

	private float cur_pos_start;
	private float cur_pos_end;

	private float time;

	private bool is_Start = true;

	private bool is_Move;

	// Use this for initialization
	void Start ()
	{

		ins = this;
		trans_start = pos_start.transform;
		cur_pos_start = pos_start.transform.position.x;
		cur_pos_end = cur_pos_start + 0.22f;
		_start ();
	}

	void _start()
	{
		if(!is_Move)
		{
		is_Start = true;
		Holoville.HOTween.TweenParms	parms  = new Holoville.HOTween.TweenParms ();
		parms.Prop ("position", new Vector3 (cur_pos_end, transform.position.y, transform.position.z));
		
			parms.OnComplete (_end);

		Holoville.HOTween.HOTween.To (transform, 1f, parms);
		}else
		{
			_move();
		}
	}

	void _end()
	{
		if(!is_Move)
		{
		is_Start = false;
		Holoville.HOTween.TweenParms	parms  = new Holoville.HOTween.TweenParms ();
		parms.Prop ("position", new Vector3 (cur_pos_start, transform.position.y, transform.position.z));
		
			parms.OnComplete (_start);
		
		Holoville.HOTween.HOTween.To (transform, 1f, parms);
		}else
		{
			_move();
		}
	}

	void _move()
	{
		is_Start = true;
		is_Move = false;

		Holoville.HOTween.TweenParms parms  = new Holoville.HOTween.TweenParms ();
		// The jump takes the target's y but keeps the old start x. x catches up in the next
		// one-second swing, which heads to the target's x plus 0.22.
		parms.Prop ("position", new Vector3 (cur_pos_start, trans_move.position.y, transform.position.z));
		
		parms.OnComplete (_OnComplete);
		
		Holoville.HOTween.HOTween.To (transform, 0f, parms);
	}

	void _OnComplete()
	{
		gameObject.GetComponent<SpriteRenderer>().enabled = true;
		cur_pos_start = trans_move.position.x;
		cur_pos_end = cur_pos_start + 0.22f;
		_start ();
	}

	public void Move(string type, int i)
	{
		is_Move = true;
		// A type other than "UI" or "VET_HAN" leaves trans_move unchanged but still triggers the
		// jump.
		switch (type) {

			case "UI":
				trans_move = pos_move[i].transform;
				gameObject.GetComponent<SpriteRenderer>().enabled = false;
				break;
			case "VET_HAN":
				trans_move = pos_vethan[i].transform;
				break;
		}
	}

	public void HideHelpUI()
	{
		gameObject.GetComponent<SpriteRenderer> ().enabled = false;
	}

	public void ShowHelpUI()
	{
		gameObject.GetComponent<SpriteRenderer> ().enabled = true;
	}

	public void BackStart()
	{
		is_Move = true;
		trans_move = pos_start.transform;
		gameObject.GetComponent<SpriteRenderer>().enabled = false;
	}
}
