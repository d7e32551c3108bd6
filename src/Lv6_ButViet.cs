/*
 * Drives a pen object that writes out images one at a time. _SetViet(i) targets loi_bat_hat[i] and
 * moves the pen to trans_loi_bai_hat[2i] in 1 s. Viet then tweens the pen to the x of
 * trans_loi_bai_hat[2i+1] over move_time[i], while Update raises the image's fillAmount each
 * frame. _DoneViet then picks the next step from lbh, which was already advanced to i + 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lv6_ButViet : MonoBehaviour
{
    /// <summary>
    /// fillAmount added per frame. At 0.0061, an image filling from 0 reaches 1 after about 164
    /// frames.
    /// </summary>
    public float time = 0.0061f;

    public Animator animator_but;

    public GameObject[] Obj_loi_bai_hat;

    public Image[] loi_bat_hat;
    public Transform[] trans_loi_bai_hat;

    public float[] move_time;

    public static Lv6_ButViet ins;
    Image cur_image;
    int lbh;
    public bool isActive;
    float cur_time;
    float move_x_end;
    void Start ()
    {
        ins = this;
    }

    void Viet ()
    {
        isActive = true;
        animator_but.enabled = true;
        AudioManager.ins.PlaySingleLoop ("effect", 1);
        iTween.MoveTo (this.gameObject, iTween.Hash ("x", move_x_end, "time", cur_time, "easetype", iTween.EaseType.linear));
        Invoke ("_DoneViet", cur_time);
    }

    void Update ()
    {
        if (isActive)
        {
            if (cur_image.fillAmount < 1)
            {
                cur_image.fillAmount += time;
            }
            else
            {
                isActive = false;
            }
        }
    }

    void _DoneViet ()
    {
        AudioManager.ins.StopSingle ("effect", 1);
        AudioManager.ins.PlayMusic ("done", 0);

        animator_but.enabled = false;
        // lbh holds i + 1 here. Finishing entry 1 or 3 shows the next pair through
        // Lv6_UI_LoiBaiHat, finishing 0, 2 or 4 enables Obj_loi_bai_hat at the next index, and
        // finishing 5 completes the task in Lv6_ChuyenCanh.
        if (lbh == 2 || lbh == 4)
        {
            Lv6_UI_LoiBaiHat.ins.showUI (lbh);
        }
        else if (lbh == 1 || lbh == 3 || lbh == 5)
        {
            Obj_loi_bai_hat[lbh].GetComponent<Lv6_KeoLoiBaiHat> ().enabled = true;
            Obj_loi_bai_hat[lbh].GetComponent<Collider2D> ().enabled = true;
            Obj_loi_bai_hat[lbh].GetComponent<Animation> ().Play ();
        }
        else if (lbh == 6)
        {
            Lv6_ChuyenCanh.ins._CompleteSangTac ();
        }
    }

    public void _SetViet (int i)
    {
        lbh = i;
        cur_image = loi_bat_hat[lbh];
        animator_but.enabled = false;
        // isActive stays false during the 1 s approach, so no fill runs until Viet sets it.
        isActive = false;
        cur_time = move_time[lbh];
        // Example: i = 2 moves the pen first to trans_loi_bai_hat[4] and then writes toward the x
        // of trans_loi_bai_hat[5].
        move_x_end = trans_loi_bai_hat[i * 2 + 1].position.x;
        changeAction (trans_loi_bai_hat[i * 2].position);
        lbh++;
    }

    void changeAction (Vector3 pos)
    {
        iTween.MoveTo (this.gameObject, iTween.Hash ("position", pos, "time", 1f, "easetype", iTween.EaseType.linear));
        Invoke ("Viet", 1f);
    }

    void _DoneChange ()
    {
        Viet ();
    }
}
