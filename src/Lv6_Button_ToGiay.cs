/*
 * Move slides this object to trans over 1.5 s. Once the slide ends, it enables the object's
 * collider and shows vong_sang. A click then opens bg_popup, popup and UI, hides this object and
 * stops bgSound.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Lv6_Button_ToGiay : MonoBehaviour
{
    public AudioSource bgSound;
    public GameObject bg_popup;
    public GameObject popup;
    public GameObject UI;
    public Transform trans;
    public GameObject vong_sang;
    public static Lv6_Button_ToGiay ins;

    void Start ()
    {
        ins = this;
    }

    public void Move ()
    {
        iTween.MoveTo (this.gameObject, iTween.Hash ("position", trans.position, "time", 1.5f, "easetype", iTween.EaseType.easeInOutBack));
        StartCoroutine (_Done ());
    }

    IEnumerator _Done ()
    {
        // The waits of 0.7 s and 0.8 s add up to the 1.5 s tween, so the collider is enabled only
        // as the slide finishes.
        yield return new WaitForSeconds (0.7f);
        AudioManager.ins.PlayMusic ("ui", 1);
        yield return new WaitForSeconds (0.8f);
        AudioManager.ins.PlaySingle ("effect", 0, false);
        this.gameObject.GetComponent<Collider2D> ().enabled = true;
        vong_sang.SetActive (true);
    }

    void OnMouseDown ()
    {
        AudioManager.ins.PlayMusic ("ui", 0);
        vong_sang.SetActive (false);
        bg_popup.SetActive (true);
        popup.SetActive (true);
        UI.SetActive (true);
        this.gameObject.SetActive (false);
        bgSound.Stop();
    }
}
