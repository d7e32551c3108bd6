/*
 * Tracks the three instruments that must be fixed. StartGame breaks them one second apart and
 * shows help after 3 seconds. checkSuccess receives the index of each instrument finished by the
 * other steps (0, 1 or 2). It swaps in a done sprite, enables the next instrument's collider and
 * points the help at the lowest index left. The third report shows the tick and raises the saved
 * "lv" value to at least 5.
 */
using UnityEngine;
using System.Collections;

public class Lv4_NhacCuHong : MonoBehaviour
{
    public GameObject bg_popup;
    public GameObject helpItem;
    public GameObject tick;
    public GameObject[] nhac_cu;
    public Sprite[] sp_hong;
    public Sprite[] sp_done;
    public GameObject[] hieu_ung;
    public static Lv4_NhacCuHong ins;
    private float time;
	private int num;
	ArrayList myAL = new ArrayList();
	void Start()
	{
		ins = this;
        time = 0;
		num = 0;
		myAL.Add(0);
		myAL.Add(1);
		myAL.Add(2);
	}
    public void StartGame()
    {
        for (int i = 0; i < 3; i++)
        {
            StartCoroutine(NoNhacCu(i, time));
            // Delays come from the field time, so a first call breaks the instruments at 0, 1 and
            // 2 seconds.
            time += 1f;
        }
        Invoke("showHelp", 3f);
    }

    IEnumerator NoNhacCu(int i, float time)
    {
        yield return new WaitForSeconds(time);
        AudioManager.ins.PlaySingle("effect", 0, false);
        nhac_cu[i].GetComponent<SpriteRenderer>().sprite = sp_hong[i];
        hieu_ung[i].SetActive(true);
    }

    void showHelp()
    {
        helpItem.SetActive(true);
        // Only the first instrument starts out clickable; checkSuccess unlocks the rest in order.
        nhac_cu[0].GetComponent<Collider2D>().enabled = true;
        CurHelp.ins.ShowHelpCusTom(9, 0);
    }

    public void checkSuccess(int t)
	{ 
        // Picks the done sprite by completion count, not by t; a first report of 0 uses
        // sp_done[0].
        nhac_cu[t].GetComponent<SpriteRenderer>().sprite = sp_done[num];
        nhac_cu[t].GetComponent<SpriteRenderer>().enabled = true;
        num++;
        bg_popup.SetActive(false);
        if (num == 3)
		{            
            helpItem.SetActive(false);
            StartCoroutine(_waitComplete());
        }
		else
		{
            myAL.Remove(t);
            helpItem.SetActive(true);
            // Enables the collider at index num; for example, after reports 0 and 1, num is 2 and
            // the third instrument becomes clickable.
            nhac_cu[num].GetComponent<Collider2D>().enabled = true;
            CurHelp.ins.ShowHelpCusTom(9, (int)myAL[0]);
        }
	}
    IEnumerator _waitComplete()
    {
        yield return new WaitForSeconds(2f);
        EffectComplete.ins.Complete();
        bg_popup.SetActive(true);
        AudioManager.ins.PlaySingle("effect", 6, false);
        tick.SetActive(true);
        // GetInt returns 0 for a missing key, so a first completion saves 5.
        if (PlayerPrefs.GetInt("lv") < 5)
        {
            PlayerPrefs.SetInt("lv", 5);
            PlayerPrefs.Save();
        }
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.F1))
        {
            // Pressing F1 calls the same path that Lv4_KhanLau1 uses for index 1.
            checkSuccess(1);
        }
    }
}
