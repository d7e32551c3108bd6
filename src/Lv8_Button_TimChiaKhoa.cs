/*
 * A click disables this button's collider, hides the help and starts the popup's Animator. After
 * the length of the first clip, it asks Lv8_GMVutDo to show help and deactivates itself.
 */
using UnityEngine;

public class Lv8_Button_TimChiaKhoa : MonoBehaviour {
    public GameObject helpItem,bg_popup,popup;
    private void OnMouseDown()
    {
        AudioManager.ins.PlaySingle("effect", 0);
        GetComponent<Collider2D>().enabled = false;
        helpItem.SetActive(false);
        bg_popup.SetActive(true);
        popup.GetComponent<Animator>().enabled = true;
        Animator anim = popup.GetComponent<Animator>();
        RuntimeAnimatorController rac = anim.runtimeAnimatorController;
        float t = rac.animationClips[0].length;
        Invoke("_ShowHelp",t);
    }
    void _ShowHelp()
    {
	Lv8_GMVutDo.ins.ShowHelp();
        gameObject.SetActive(false);
    }
}
