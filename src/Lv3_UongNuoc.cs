/*
 * Drink cup. When tapped, and only while Lv3_ChonDoUong is not busy, it moves to the character
 * chosen by getNhanVat. UongNuoc then plays the drinking: the liquid fades out, the cup goes back
 * to my_pos and Lv3_ChonDoUong.CheckSuccess is called with this cup's stt.
 */
using UnityEngine;
using System.Collections;

public class Lv3_UongNuoc : MonoBehaviour
{
    public int stt;
    public GameObject particle, nuoc_trong_coc, HelpItem, Dialog;
    public Transform[] trans;
    public Vector3 my_pos;
    void Start()
    {
    }

    void OnMouseDown()
    {
        // The busy check and the collider switch-off together stop a second tap from sending the
        // cup again.
        if (!Lv3_ChonDoUong.ins.isAction)
        {
            gameObject.GetComponent<Collider2D>().enabled = false;
            // t indexes trans, so trans needs an entry for every index getNhanVat can return.
            int t = Lv3_ChonDoUong.ins.getNhanVat();
            Debug.Log("Lv3_uongnuoc:" + t);
            Holoville.HOTween.TweenParms parms = new Holoville.HOTween.TweenParms().Prop("position", trans[t].position);
            parms.OnComplete(_end);
            Holoville.HOTween.HOTween.To(transform, 2f, parms);
            HelpItem.SetActive(false);

        }
    }

    public void UongNuoc()
    {
        AudioManager.ins.PlaySingleLoop("effect", 8);
        Dialog.SetActive(false);
        // The alpha fade lasts 3 s but EndUongNuoc wakes at 2 s. The return tween therefore starts
        // while the liquid is still fading.
        iTween.ColorTo(nuoc_trong_coc, iTween.Hash("a", 0, "time", 3f));
        StartCoroutine(EndUongNuoc());
    }

    IEnumerator EndUongNuoc()
    {
        yield return new WaitForSeconds(2f);
        AudioManager.ins.StopSingle("effect", 8);
        particle.SetActive(true);
        Holoville.HOTween.TweenParms parms = new Holoville.HOTween.TweenParms().Prop("position", my_pos);
        parms.OnComplete(_end);
        // Timeline from the UongNuoc call: the sound stops and the 4 s return starts at 2 s,
        // CheckSuccess runs at 4 s, and the cup reaches my_pos at 6 s.
        Holoville.HOTween.HOTween.To(transform, 4f, parms);
        StartCoroutine(checkSuccess());

    }

    IEnumerator checkSuccess()
    {
        yield return new WaitForSeconds(2f);
        Lv3_ChonDoUong.ins.CheckSuccess(stt);
    }
    void _end()
    {

    }
}
