/*
 * Counts completed food steps and, once the sixth arrives, ends the stage. Each CheckSuccess call
 * adds one to num. Before the sixth call it unlocks the next item and points the help at it. On
 * the sixth it shows the done tick and, after a delay, swaps the popup for the help UI and the
 * next action.
 */
using UnityEngine;
using System.Collections;

public class Lv3_Food : MonoBehaviour
{
    public GameObject helpUI, helpItem, popup;
    public GameObject[] nextItem, nextIcon, ShowObj;

    public GameObject NextAction;
    public GameObject nextIconUI;
    public GameObject curAction;
    public GameObject bg_popup;
    public GameObject tick_done;

    public static Lv3_Food ins;
    private int num;

    void Start()
    {
        ins = this;
        num = 0;
    }

    public void TestComplete()
    {
        // Setting num to 5 makes the next CheckSuccess raise it to 6, so the finishing branch runs
        // straight away.
        num = 5;
        CheckSuccess(3);
    }

    public void CheckSuccess(int i)
    {
        num++;
        if (num == 6)
        {
            AudioManager.ins.PlayMusic("done", 0);
            helpItem.SetActive(false);
            tick_done.SetActive(true);
            StartCoroutine(showHelpUI());
        }
        else
        {
            helpItem.SetActive(true);
            // The index is i + 1, so i must be below nextItem.Length - 1. For example, i = 2
            // unlocks nextItem[3] and plays the hint on nextIcon[3].
            nextItem[i + 1].GetComponent<Collider2D>().enabled = true;
            CurHelp.ins.ShowHelp(0, (i + 1));
            nextIcon[i + 1].GetComponent<Animation>().Play("HelpItem_1");
        }
    }

    /// <summary>
    /// After 1.5 s it hides the popup and shows every ShowObj entry. It then makes NextAction the
    /// clickable target and removes the click from curAction.
    /// </summary>
    IEnumerator showHelpUI()
    {
        yield return new WaitForSeconds(1.5f);
        AudioManager.ins.PlaySingle("effect", 2, false);
        bg_popup.SetActive(false);
        popup.SetActive(false);
        for (int t = 0; t < ShowObj.Length; t++)
        {
            ShowObj[t].SetActive(true);
        }
        ControlHelp.ins.Move("UI", 0);
        helpUI.SetActive(true);
        NextAction.GetComponent<Collider2D>().enabled = true;
        nextIconUI.GetComponent<Animation>().Play("HelpScale");
        curAction.GetComponent<Collider2D>().enabled = false;
    }
}
