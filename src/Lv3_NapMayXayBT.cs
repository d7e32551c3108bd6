/*
 * Blender lid that, when tapped, slides to pos[0] and then to pos[1]. Each move is a 1 s tween
 * whose completion calls _end. After the second move the next action becomes clickable and its
 * help shows.
 */
using UnityEngine;

public class Lv3_NapMayXayBT : MonoBehaviour
{
    public GameObject helpItem, nextAction;
    public Transform[] pos;
    public bool check;
    void Start ()
    {
        check = false;

    }

    void OnMouseDown()
    {
        AudioManager.ins.PlayMusic("ui", 0);
        Move(pos[0].position);
        helpItem.SetActive(false);
        // The lid's collider is disabled, so only the first tap starts the sequence.
        gameObject.GetComponent<Collider2D>().enabled = false;
    }

    void _end()
    {
        // check marks which leg just finished: false after the move to pos[0], true after the move
        // to pos[1].
        if (!check)
        {
            check = true;
            Move(pos[1].position);
        }
        else
        {
            helpItem.SetActive(true);
            nextAction.GetComponent<Collider2D>().enabled = true;
            CurHelp.ins.ShowHelp(5, 1);
        }
    }

    void Move(Vector3 mv_pos)
    {
        Holoville.HOTween.TweenParms parms = new Holoville.HOTween.TweenParms().Prop("position", mv_pos);
        parms.OnComplete(_end);
        Holoville.HOTween.HOTween.To(transform, 1f, parms);
    }

	void Update ()
    {
	
	}
}
