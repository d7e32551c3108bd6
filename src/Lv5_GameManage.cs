/*
 * Swaps which item of a category is shown on the chosen nhan_vat. setNhanVat picks one of three
 * Lv5_GM_Item sets. Each Move loads a prefab from Resources and flies a copy from the tapped spot
 * to the slot of the item being chosen. After 0.3 s, _endMove hides every item of that category,
 * shows the new one and spawns a particle burst. checkDone marks a category finished once and
 * reports it to Lv5_HelpScale_UI.
 */
using UnityEngine;

public class Lv5_GameManage : MonoBehaviour
{
    public bool isAction = true;
    public GameObject popup_nv_2;
    public GameObject[] nv_2;
    public GameObject[] nhan_vat;
    public GameObject bt_done;
    public GameObject[] particle;
    public GameObject[] insParticle;
    public Lv5_GM_Item[] gmItem1;
    public Lv5_GM_Item[] gmItem2;
    public Lv5_GM_Item[] gmItem3;

    public GameObject[] tick_done;

    public static Lv5_GameManage ins;
    private Lv5_GM_Item[] gmItem;

    GameObject old_Item;
    GameObject cur_Item;
    string cur_prefeb;
    GameObject item;
    GameObject obj;
    Vector3 move_pos;
    int nv;
    int stt;
    int t;
    /// <summary>
    /// Both arrays are indexed by the LV5_TYPE value cast to int, so they hold up to five
    /// categories, 0 to 4.
    /// </summary>
    int[] oldStt = new int[5];
    bool[] isDone = new bool[5];

    void Start ()
    {
        ins = this;
    }

    public void setNhanVat (int i)
    {
        nv = i;
        // Any value other than 0, 1 or 2 keeps the previous gmItem, which is null if no earlier
        // call set one.
        switch (i)
        {
            case 0:
                gmItem = gmItem1;
                break;
            case 1:
                gmItem = gmItem2;
                break;
            case 2:
                gmItem = gmItem3;
                break;
        }
    }

    public void Move (LV5_TYPE type, Vector3 position, int k)
    {
        // LoadType must run first, because it sets t, cur_Item, move_pos and cur_prefeb, which are
        // used below and again in _endMove.
        LoadType (type, k);
        bt_done.SetActive (true);

        item = Resources.Load ("Lv_5/" + cur_prefeb) as GameObject;

        item.transform.position = position;
        obj = Instantiate (item);

        iTween.MoveTo (obj, iTween.Hash ("position", move_pos, "time", 0.3f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo (obj, iTween.Hash ("scale", new Vector3 (1f, 1f, 1f), "time", 0.3f));

        // The copy is removed when its 0.3 s tween ends, the same moment the invoked _endMove
        // runs.
        Destroy (obj, 0.3f);
        Invoke ("_endMove", 0.3f);
    }

    void _endMove ()
    {
        isAction = false;
        AudioManager.ins.PlayMusic ("done", 0);
        AudioManager.ins.KhenDepAction ();
        nhan_vat[nv].GetComponent<Animator> ().SetTrigger ("cuoi");

        // Hiding the whole category before enabling cur_Item, which belongs to the same array,
        // leaves exactly one of its items visible.
        for (int i = 0; i < gmItem[t].item.Length; i++)
        {
            gmItem[t].item[i].SetActive (false);
        }

        cur_Item.SetActive (true);

        // The particle template is moved to the anchor before Instantiate, so the copy appears at
        // particle[t] and is destroyed after one second.
        insParticle[t].transform.position = particle[t].transform.position;

        GameObject particleCopy = Instantiate (insParticle[t]);
        Destroy (particleCopy, 1f);

        Destroy (obj);
        isAction = true;
    }

    void EndAction ()
    {
        particle[t].SetActive (false);
    }

    public void checkDone ()
    {
        // isDone makes repeated calls for the same category report to Lv5_HelpScale_UI only once.
        if (!isDone[t])
        {
            Lv5_HelpScale_UI.ins.checkDone (t);
            isDone[t] = true;
            tick_done[t].SetActive (true);
        }
    }

    void LoadType (LV5_TYPE type, int k)
    {
        stt = k;
        t = (int) type;

        // Example: a type with value 2 and k = 3 selects gmItem[2].item[3] and prefab[3], then
        // records 3 in oldStt[2].
        old_Item = gmItem[t].item[oldStt[t]];
        cur_Item = gmItem[t].item[stt];

        move_pos = cur_Item.transform.position;
        cur_prefeb = gmItem[t].prefab[stt];

        oldStt[t] = stt;
    }

    public void ShowPopUp2 ()
    {
        nv_2[nv].SetActive (true);
        popup_nv_2.SetActive (true);
    }
}
