/*
 * Runs the food-order rounds. Each round picks a character and a dish from two lists and gives
 * both the same stt tag. It shows the order bubble over that character and removes both picks, so
 * the six-entry lists allow six rounds. CheckSuccess plays the character's success animation.
 * After six wins it triggers the completion effect and starts Lv3_ChonDoUong's drink order;
 * otherwise it starts the next round.
 */
using UnityEngine;
using System.Collections;

public class Lv3_MonAn : MonoBehaviour
{
    public GameObject helpItem, Dialog, icon;
    public Sprite[] icon_sp;
    public GameObject[] posDialog, nhan_vat, mon_an;
    public Animator[] ani_nhanvat;

    public static Lv3_MonAn ins;

    /// <summary>
    /// start is the shared tag for each round's character/dish pair. It drops by one per round, so
    /// each round's tag differs from earlier ones.
    /// </summary>
    private int cur_nv, old_nv, cur_f, start = 100;
    private bool isOne;
    private int k_nv, k_f, num_win;
    /// <summary>
    /// Character indices with 0 and 3 listed twice, so those characters order twice over the six
    /// rounds.
    /// </summary>
    private ArrayList myAL_NV = new ArrayList();
    private ArrayList myAL_food = new ArrayList();

    void Start()
    {
        isOne = false;
        ins = this;
        myAL_NV.Add(0);
        myAL_NV.Add(1);
        myAL_NV.Add(2);
        myAL_NV.Add(3);
        myAL_NV.Add(0);
        myAL_NV.Add(3);

        myAL_food.Add(0);
        myAL_food.Add(1);
        myAL_food.Add(2);
        myAL_food.Add(3);
        myAL_food.Add(4);
        myAL_food.Add(5);
    }

    public void RanDomMonAn()
    {
        if (!isOne)
        {
            isOne = true;
            // Random.Range(0, 3) gives 0 to 2, and the list still starts 0,1,2, so IndexOf returns
            // the value itself. Characters 0 to 2 can open; the first round never picks 3.
            // Likewise food 0 to 4 can open, never 5.
            k_nv = myAL_NV.IndexOf(Random.Range(0, 3));
            k_f = myAL_food.IndexOf(Random.Range(0, 5));
            cur_nv = k_nv;
            cur_f = k_f;
        }
        else
        {
            // After the first round both lists are taken from the front. IndexOf of element 0 is
            // 0, so k_nv and k_f are both 0. Example: if round one takes character 1 and food 4,
            // round two takes character 0 and food 0.
            cur_nv = 0;
            cur_f = 0;
            k_nv = myAL_NV.IndexOf(myAL_NV[cur_nv]);
            k_f = myAL_food.IndexOf(myAL_food[cur_nv]);
        }
        // Saved before the entry is removed, so RunAnimation and CheckSuccess can still animate
        // the character who ordered.
        old_nv = (int)myAL_NV[cur_nv];

        mon_an[(int)myAL_food[cur_f]].GetComponent<Collider2D>().enabled = true;
        nhan_vat[(int)myAL_NV[cur_nv]].GetComponent<Lv3_VaChamAn>().stt = start;
        mon_an[(int)myAL_food[cur_f]].GetComponent<Lv3_ChonMonAn>().stt = start;
        helpItem.SetActive(true);
        CurHelp.ins.ShowHelp(2, (int)myAL_food[cur_f]);
        start--;
        AudioManager.ins.PlaySingle("effect", 3, false);
        Dialog.transform.position = posDialog[(int)myAL_NV[cur_nv]].transform.position;
        Dialog.SetActive(true);
        icon.GetComponent<SpriteRenderer>().sprite = icon_sp[(int)myAL_food[cur_f]];
        icon.GetComponent<Animation>().Play();
        // Removing both picks stops them repeating. Once six rounds have emptied the lists,
        // another call would fail when it reads index 0.
        myAL_NV.RemoveAt(k_nv);
        myAL_food.RemoveAt(k_f);
    }

    public void RunAnimation()
    {
        ani_nhanvat[old_nv].SetTrigger("eat");
    }

    public void CheckSuccess()
    {
        num_win++;
        ani_nhanvat[old_nv].SetTrigger("success");
        AudioManager.ins.PlayMusic("done", 0);
        AudioManager.ins.HoanThanhAction();
        Dialog.SetActive(false);
        // Six wins equals the six list entries, so the drinks stage starts exactly when the food
        // lists run out.
        if (num_win == 6)
        {
            StartCoroutine(_waitGoiDoUong());
            EffectComplete.ins.Complete();
        }
        else
        {
            StartCoroutine(_waitMonAn());
        }

    }

    IEnumerator _waitGoiDoUong()
    {
        yield return new WaitForSeconds(2f);
        Lv3_GoiYCongThuc.ins.SetIconDialog();
        Lv3_ChonDoUong.ins.RandomDoUong();
    }

    IEnumerator _waitMonAn()
    {
        yield return new WaitForSeconds(0.8f);
        RanDomMonAn();
    }
}
