/*
 * Click handler that starts the screwdriver step by fading in tua_vit and then showing the drag
 * help.
 */
using UnityEngine;
using System.Collections;

public class Lv4_TuaVitBT : MonoBehaviour
{
	public GameObject helpUI;
	public GameObject helpItem;
	public GameObject icon;
    public GameObject tua_vit;
    private void OnMouseDown()
	{
        AudioManager.ins.PlayMusic("ui", 0);
        helpUI.SetActive(false);
		icon.GetComponent<Animation>().Play("Food");
        // Fades tua_vit toward alpha 255 over one second, and the help starts after 0.4 seconds.
        iTween.ColorTo(tua_vit, iTween.Hash("a", 255, "time", 1f));
        StartCoroutine(_waitHelp());
    }

    IEnumerator _waitHelp()
    {
        yield return new WaitForSeconds(0.4f);
        // Fades the icon back toward alpha 1 as the drag help appears.
        iTween.ColorTo(icon, iTween.Hash("a", 1, "time", 1f));
        helpItem.SetActive(true);
        CurHelp.ins.ShowHelpCusTom(2, 0);
    }


}
