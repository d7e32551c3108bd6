/*
 * Runs the smoothie step from start to finish. Start builds a random three-fruit recipe, enables
 * those fruits and records which slot each fills. checkCongThuc counts each fruit delivered and,
 * after three, unlocks the blender lid. XaySinhTo plays the blending animation. RotSinhToRaCoc
 * then tips the blender through pos_may_xay 1 to 3, pours, and steps it back down to pos_may_xay 0
 * through chained tween callbacks. Last, the finished drinks appear and Lv3_MonAn starts the food
 * orders.
 */
using UnityEngine;
using System.Collections;

public class Lv3_GoiYCongThuc : MonoBehaviour
{
    public GameObject HelpItem, nap_may_xay, may_xay, particle_may_xay, nuoc_sinh_to, popup, particle_rot_day_coc;
    public GameObject[] Ani_xay_sinh_to, particle_dd_xinh_to;
    public Sprite[] sp_dd_sinh_to;
    public GameObject[] sinh_to_done;
    public SpriteRenderer[] render_sinh_to_trong_coc;
    public Sprite[] sp_sinh_to_done;
    public SpriteRenderer render_icon_dialog;
    public Sprite[] sp_coc_sinh_to_dialog;
    public GameObject[] particle_hien_coc_nuoc;
    public GameObject rot_sinh_to_ra_coc;

    public Sprite[] hoa_qua_sp;
    public GameObject[] icon, item_hoa_qua;
    public Transform[] pos_may_xay;

    public GameObject bg_popup, tick_done, UI;

    public static Lv3_GoiYCongThuc ins;
    /// <summary>
    /// dem_pos_may_xay is the current blender waypoint and is shared by the outward and return
    /// chains. mau_sinh_to picks the smoothie colour (0 or 1) for every colour-indexed array.
    /// </summary>
    private int rd, k, dem_pos_may_xay, check, mau_sinh_to, cur_help;
    /// <summary>
    /// Pool of the five fruit indices still free to pick. Each recipe slot removes one.
    /// </summary>
    private ArrayList arr_hoa_qua = new ArrayList();
    /// <summary>
    /// Recipe slots (0, 1, 2) not yet delivered. Its first remaining entry decides the next hint.
    /// </summary>
    private ArrayList arr_num_cur = new ArrayList();
    /// <summary>
    /// Fruit index chosen for each of the three recipe slots.
    /// </summary>
    private int[] arr_cur = new int[3];
    void Start()
    {
        ins = this;
        check = 0;
        dem_pos_may_xay = 1;
        arr_hoa_qua.Add(0);
        arr_hoa_qua.Add(1);
        arr_hoa_qua.Add(2);
        arr_hoa_qua.Add(3);
        arr_hoa_qua.Add(4);

        arr_num_cur.Add(0);
        arr_num_cur.Add(1);
        arr_num_cur.Add(2);

        TaoCongThuc();
    }

    void TaoCongThuc()
    {
        for (int a = 0; a < 3; a++)
        {

            // Random.Range with int arguments excludes the top value, so rd is 0 to 4.
            rd = Random.Range(0, 5);
            if (a == 0)
            {
                // On the first pass the pool is still 0 to 4 in order, so k equals rd. Later
                // passes always take the first remaining entry. Example: rd = 3 picks fruit 3,
                // leaving [0,1,2,4]. Slot 1 then gets 0 and slot 2 gets 1.
                k = arr_hoa_qua.IndexOf(rd);
                cur_help = (int)arr_hoa_qua[rd];
            }
            else
            {
                k = 0;
            }
            // Only the first pass can give k of 3 or 4, because later passes use k = 0. So
            // mau_sinh_to becomes 1 only when the first fruit is 3 or 4 and otherwise keeps its
            // default 0.
            if (k == 3 || k == 4)
            {
                mau_sinh_to = 1;
            }

            arr_cur[a] = (int)arr_hoa_qua[k];
            item_hoa_qua[(int)arr_hoa_qua[k]].GetComponent<Collider2D>().enabled = true;
            // Each fruit is tagged with its recipe slot, and that slot number is what
            // checkCongThuc expects as t.
            item_hoa_qua[(int)arr_hoa_qua[k]].GetComponent<Lv3_KeoHoaQua>().stt = a;
            icon[a].GetComponent<SpriteRenderer>().sprite = hoa_qua_sp[(int)arr_hoa_qua[k]];
            arr_hoa_qua.RemoveAt(k);
        }
    }

    public void ShowHelp()
    {

        HelpItem.SetActive(true);
        CurHelp.ins.ShowHelpCusTom(3, cur_help);

    }
    public void checkCongThuc(int t)
    {
        check++;
        HelpItem.SetActive(true);
        // Removes the delivered slot. A slot not in the list, such as the same slot twice, makes
        // IndexOf return -1 and RemoveAt throw ArgumentOutOfRangeException.
        arr_num_cur.RemoveAt(arr_num_cur.IndexOf(t));
        if (check < 3)
        {
            // Example: after slot 1 is delivered the list is [0,2], so the hint shows arr_cur[0].
            CurHelp.ins.ShowHelp(3, arr_cur[(int)arr_num_cur[0]]);

        }
        else
        {
            CurHelp.ins.ShowHelp(5, 0);
            AudioManager.ins.PlayMusic("done", 0);
            may_xay.GetComponent<Collider2D>().enabled = false;

            // Once all three fruits are in, the blender stops taking input and the lid becomes the
            // next target.
            nap_may_xay.GetComponent<Collider2D>().enabled = true;
        }
    }
    public void NapMayXaySinhTo()
    {

    }

    public void XaySinhTo()
    {
        AudioManager.ins.PlaySingleLoop("effect", 5);


        Ani_xay_sinh_to[mau_sinh_to].SetActive(true);
        StartCoroutine(DoneXaySinhTo());
    }

    void MoveAndRotation()
    {
    }
    IEnumerator DoneXaySinhTo()
    {
        // After 1.5 s the blend ends: the loop sound stops, the animator is frozen on its current
        // frame and the pour object is shown.
        yield return new WaitForSeconds(1.5f);
        AudioManager.ins.StopSingle("effect", 5);
        particle_may_xay.SetActive(true);
        HelpItem.SetActive(true);
        CurHelp.ins.ShowHelp(4, 0);
        Ani_xay_sinh_to[mau_sinh_to].GetComponent<Animator>().enabled = false;
        rot_sinh_to_ra_coc.SetActive(true);
    }

    public void RotSinhToRaCoc()
    {
        // dem_pos_may_xay starts at 1, so the outward chain begins at pos_may_xay[1].
        MoveMayXay(pos_may_xay[dem_pos_may_xay]);
    }

    void _end_xay()
    {
        // Each finished tween moves one waypoint further: 1 to 2 to 3. When it reaches index 3 it
        // pours instead, so pos_may_xay needs at least four entries.
        if (dem_pos_may_xay < 3)
        {
            dem_pos_may_xay++;
            MoveMayXay(pos_may_xay[dem_pos_may_xay]);
        }
        else
        {

            AudioManager.ins.PlaySingleLoop("effect", 6);
            particle_dd_xinh_to[mau_sinh_to].SetActive(true);
            nuoc_sinh_to.GetComponent<SpriteRenderer>().sprite = sp_dd_sinh_to[mau_sinh_to];
            // Fades the juice's alpha up to 1 over 4 s while WaitBackMayXay waits 3.5 s before the
            // return starts.
            iTween.ColorTo(nuoc_sinh_to, iTween.Hash("a", 1, "time", 4f));
            StartCoroutine(WaitBackMayXay());
        }
    }

    void MoveMayXay(Transform tran_pos)
    {
        HelpItem.SetActive(false);
        nap_may_xay.SetActive(false);
        // Every move step hides the lid, the hint and the three recipe fruits again.
        for (int a = 0; a < arr_cur.Length; a++)
        {
            item_hoa_qua[arr_cur[a]].SetActive(false);
        }
        Holoville.HOTween.TweenParms parms = new Holoville.HOTween.TweenParms().Prop("position", tran_pos.position).Prop("rotation", tran_pos.rotation);
        parms.OnComplete(_end_xay);
        Holoville.HOTween.HOTween.To(may_xay.transform, 0.4f, parms);
    }

    void _back_end_xay()
    {
        // The tween is started before the decrement, and the callback only fires after the tween
        // ends. The return therefore visits indices 2, 2, 1 and 0. When the index reaches -1, it
        // finishes instead.
        if (dem_pos_may_xay >= 0)
        {

            BackMayXay(pos_may_xay[dem_pos_may_xay]);

            dem_pos_may_xay--;

        }
        else
        {
            tick_done.SetActive(true);
            StartCoroutine(EndRotNuocSinhTo());
        }
    }

    void BackMayXay(Transform tran_pos)
    {
        Holoville.HOTween.TweenParms parms = new Holoville.HOTween.TweenParms().Prop("position", tran_pos.position).Prop("rotation", tran_pos.rotation);
        parms.OnComplete(_back_end_xay);
        Holoville.HOTween.HOTween.To(may_xay.transform, 0.4f, parms);
    }

    IEnumerator WaitBackMayXay()
    {
        yield return new WaitForSeconds(3.5f);
        AudioManager.ins.StopSingle("effect", 6);
        AudioManager.ins.PlayMusic("done", 0);
        // Steps from 3 to 2 before the first return tween, which starts the chain traced in
        // _back_end_xay.
        dem_pos_may_xay--;
        particle_rot_day_coc.SetActive(true);
        particle_dd_xinh_to[mau_sinh_to].SetActive(false);
        BackMayXay(pos_may_xay[dem_pos_may_xay]);
    }

    IEnumerator EndRotNuocSinhTo()
    {
        yield return new WaitForSeconds(1f);
        popup.SetActive(false);
        bg_popup.SetActive(false);
        render_icon_dialog.sprite = sp_coc_sinh_to_dialog[mau_sinh_to];
        AudioManager.ins.PlaySingle("effect", 2, false);
        // The loop runs over sinh_to_done, so render_sinh_to_trong_coc and particle_hien_coc_nuoc
        // must each hold at least as many entries.
        for (int i = 0; i < sinh_to_done.Length; i++)
        {
            render_sinh_to_trong_coc[i].sprite = sp_sinh_to_done[mau_sinh_to];
            render_sinh_to_trong_coc[i].gameObject.GetComponent<Animation>().Play();
            particle_hien_coc_nuoc[i].SetActive(true);
            sinh_to_done[i].SetActive(true);
        }
        iTween.MoveTo(UI,iTween.Hash("x",-2f,"time",3f));
        // Starts the food-ordering round in Lv3_MonAn once the drinks are shown.
        Lv3_MonAn.ins.RanDomMonAn();
    }

    public void SetIconDialog()
    {
        render_icon_dialog.sprite = sp_coc_sinh_to_dialog[mau_sinh_to];
    }
}
