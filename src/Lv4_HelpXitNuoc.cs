/*
 * Loops a hint sprite horizontally. _start tweens its x to cur_pos_end over 1.5 s, and _end hides
 * it. Then _wait, 0.5 s later and only if the object is still active, puts it back at
 * cur_pos_start and repeats. Move(i) chooses the x pair from pos_move_1 when i is 0 and from
 * pos_move_2 otherwise. The static ins lets other scripts switch the pair.
 */
using UnityEngine;
using System.Collections;

public class Lv4_HelpXitNuoc : MonoBehaviour {
	public Transform[] pos_move_1;
	public Transform[] pos_move_2;
	public static Lv4_HelpXitNuoc ins;
	private float cur_pos_start;
	private float cur_pos_end;
	private float time;
	private bool isChange;

	// Use this for initialization
	void Start () {
		ins = this;
		// Move(0) runs first so _start has a cur_pos_end to tween to.
		Move (0);
		_start();
	}

    void _start()
    {
          Holoville.HOTween.TweenParms tp = new Holoville.HOTween.TweenParms ();
        tp.Prop ("position", new Vector3 (cur_pos_end, transform.position.y, transform.position.z));
        tp.OnComplete(_end);
        Holoville.HOTween.HOTween.To (transform, 1.5f, tp);
    }

    void _end()
    {
        this.gameObject.GetComponent<SpriteRenderer> ().enabled = false;
        if (this.gameObject.active) {
            StartCoroutine (_wait ());
        }
       
    }

    IEnumerator _wait()
    {
        yield return new WaitForSeconds(0.5f);
        if (this.gameObject.active) {
            this.gameObject.GetComponent<SpriteRenderer> ().enabled = true;
            // A new pair chosen by Move is first used here, since the tween already running keeps
            // its target.
            transform.position = new Vector3 (cur_pos_start, transform.position.y, transform.position.z);
            _start();    
        }
    }

	public void Move (int i) {
		if (i == 0) {
			cur_pos_start = pos_move_1 [0].position.x;
			cur_pos_end = pos_move_1 [1].position.x;
		} else {
			cur_pos_start = pos_move_2 [0].position.x;
			cur_pos_end = pos_move_2 [1].position.x;
		}
	}
}
