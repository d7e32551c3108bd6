/*
 * Plays a sound and slides this object to pos after waiting time seconds from Start, using a 0.1 s
 * tween.
 */
using UnityEngine;
using System.Collections;

public class Lv3_ShowFood : MonoBehaviour
{
    public GameObject pos;
    public float time;
    void Start () {

        Show();
    }
    void Show()
    {
        StartCoroutine(_wait());
    }

    IEnumerator _wait()
    {
        // The delay is read from the inspector field; with time at zero, the coroutine still waits
        // until after Start returns before moving.
        yield return new WaitForSeconds(time);
        AudioManager.ins.PlayMusic("ui", 1);
        Holoville.HOTween.TweenParms parms = new Holoville.HOTween.TweenParms().Prop("position", pos.transform.position);
        parms.OnComplete(_end);
        // The position is read from pos when the wait ends, not when Start runs.
        Holoville.HOTween.HOTween.To(transform, 0.1f, parms);
    }

    void _end()
    {
    }
}
