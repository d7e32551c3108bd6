/*
 * Menu built on ItemMenu that waits one second per entry in item before showing the help UI. It
 * then enables the next action's collider and plays its scale hint.
 */
using UnityEngine;
using System.Collections;

public class Lv3_ShowMeuUI : ItemMenu
{
    public GameObject helpUI;
    public GameObject nextAction;
    public GameObject nextIcon;

    public override void StartShow()
    {
        // Example: four entries in item give a 4 s wait.
        StartCoroutine(showHelp(item.Length * 1f));
    }

    IEnumerator showHelp(float time)
    {
        yield return new WaitForSeconds(time);
        nextAction.GetComponent<Collider2D>().enabled = true;
        nextIcon.GetComponent<Animation>().Play("HelpScale");
        helpUI.SetActive(true);
    }
}
