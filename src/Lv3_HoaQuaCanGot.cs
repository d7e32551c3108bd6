/*
 * Tap target that swaps itself for the showObj set and then shows the custom help for the cutting
 * step.
 */
using UnityEngine;

public class Lv3_HoaQuaCanGot : MonoBehaviour
{
    public GameObject helpItem;
    public GameObject[] showObj;

    void OnMouseDown()
    {
        for (int a = 0; a < showObj.Length; a++)
        {
            showObj[a].SetActive(true);
        }
        // The object deactivates itself, so it can be tapped only once.
        gameObject.SetActive(false);

        helpItem.SetActive(true);
        CurHelp.ins.ShowHelpCusTom(7,0);
    }
}
