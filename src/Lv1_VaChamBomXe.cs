/*
 * On the first trigger contact with an object tagged Lv1_BomXe, plays a sound and the animations
 * on banhxehong, banhxe and trucxe, and tweens banhxe to unit scale over two seconds. When the
 * tween ends it calls Lv1_BomXe.ins.Move and shows particle, while a separate two-second Invoke
 * reports to Lv1_BomXeBT.
 */
using UnityEngine;
using Holoville.HOTween;

public class Lv1_VaChamBomXe : MonoBehaviour
{

    public GameObject banhxe;
    public GameObject trucxe;
    public GameObject banhxehong;
    public GameObject particle;
    bool  isOne = false;
    public Lv1_VaChamBomXe()
    {
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Lv1_BomXe" && isOne == false)
        {
            // Set first so that later contacts do not restart the sequence.
            isOne = true;
            AudioManager.ins.PlaySingle("effect", 2, false);
            banhxehong.GetComponent<Animation>().Play();
            banhxe.GetComponent<Animation>().Play();
            trucxe.GetComponent<Animation>().Play();
            TweenParms tp = new TweenParms();
            tp.Prop("localScale", new Vector3(1f, 1f, 1f));
            tp.OnComplete(_end);
            HOTween.To(banhxe.transform, 2f, tp);
            Invoke("_Done",2);
        }
       
    }

    void _Done()
    {
        Lv1_BomXeBT.ins.checkSuccess();
    }


    void _end()
    {
        Lv1_BomXe.ins.Move();
        particle.SetActive(true);
    }
}
