/*
 * Slides the icons in or out one after another and toggles the matching UI objects, with y holding
 * the shared target height for the current direction. ShowIcon staggers MoveShow coroutines 0.5
 * seconds apart and, after 0.5 seconds per icon, plays each startAction animation and enables each
 * enableIcon collider. HideIcon staggers MoveHide toward y -3.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Lv8_ShowUI : MonoBehaviour {

    public GameObject[] startAction, UI, icon, enableIcon;
    public static Lv8_ShowUI ins;
    float y;
	// Use this for initialization
	void Start () {
        ins = this;
    }

    public void ShowIcon()
    {
        float time = 0f;
        // Coroutines read y when they run, so a HideIcon call before showing finishes sends the
        // pending icons to -3.
        y = 0f;
        for (int i=0; i< icon.Length;i++)
        {
            StartCoroutine( MoveShow(time, i));
            time += 0.5f;
        }
        // With three icons, help starts at 1.5 seconds, while the last icon's UI appears at 1.0 +
        // 0.55 = 1.55 seconds.
        Invoke("_ShowHelp", 0.5f * icon.Length);
    }
    IEnumerator MoveShow(float time, int i)
    {
        yield return new WaitForSeconds(time);
        iTween.MoveTo(icon[i], iTween.Hash("y", y, "time",0.5f,"easetype",iTween.EaseType.easeInOutBounce,"isLocal",true));
        yield return new WaitForSeconds(0.3f);
        AudioManager.ins.PlayMusic("ui",1);
        yield return new WaitForSeconds(0.25f);
        UI[i].SetActive(true);
    }
    IEnumerator MoveHide(float time, int i)
    {
        yield return new WaitForSeconds(time);
        UI[i].SetActive(false);
        yield return new WaitForSeconds(0.1f);
        iTween.MoveTo(icon[i], iTween.Hash("y", y, "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce, "isLocal", true));
    }
    public void HideIcon()
    {
        float time = 0f;
        y = -3f;
        for (int i = 0; i < icon.Length; i++)
        {
            StartCoroutine(MoveHide(time, i));
            time += 0.5f;
        }

    }
    void _ShowHelp()
    {
        for (int i=0;i< startAction.Length;i++)
        {
            startAction[i].GetComponent<Animation>().Play();
        }
        for (int i=0;i<enableIcon.Length;i++)
        {
            enableIcon[i].GetComponent<Collider2D>().enabled = true;
        }
    }
}
