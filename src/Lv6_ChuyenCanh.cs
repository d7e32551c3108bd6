/*
 * Ends level 6's two tasks with staggered particle effects. _CompleteSangTac starts the effSangTac
 * effects 0.5 s apart and then calls AnPopupSangTac. That method triggers the success animations,
 * closes the task's UI, restarts bgSound and shows UiChonNhac 1.5 s later. CheckDoneChonNhac
 * counts reports in three groups. Once all three counts equal 3, it runs the effChonNhac effects,
 * and _CompleteChonNhac then closes the task and saves the unlocked level in PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Lv6_ChuyenCanh : MonoBehaviour
{
    public AudioSource bgSound;

    public Animator[] nhan_vat;
    public GameObject tick;

    public GameObject[] effSangTac;
    public GameObject[] effChonNhac;

    public GameObject bar;
    public GameObject bg_popup;
    public GameObject panelLBH;
    public GameObject ObjSangTac;
    public GameObject ObjChonNhac;
    public GameObject UiSangTac;
    public GameObject UiChonNhac;

    public GameObject[] parDoneCN; 

    public static Lv6_ChuyenCanh ins;
    /// <summary>
    /// Per-group counters for CheckDoneChonNhac. They only count up and are compared with exactly
    /// 3.
    /// </summary>
    int isDone1, isDone2, isDone3;
    void Start ()
    {
        ins = this;
    }

    public void _CompleteSangTac ()
    {
        EffectSangTac ();
        // With 4 effects, they start at 0, 0.5, 1 and 1.5 s, and AnPopupSangTac runs at 2 s.
        Invoke ("AnPopupSangTac", 0.5f * effSangTac.Length);
    }

    public void _CompleteChonNhac ()
    {
        iTween.MoveTo (bar, iTween.Hash ("y", -0.98f, "time", 0.5f, "easetype", iTween.EaseType.linear, "islocal", true));
        ObjChonNhac.SetActive (false);
        bg_popup.SetActive (true);
        tick.SetActive (true);
        // Only raises the stored lv: a saved value of 7 or more is left alone, and a missing key
        // reads as 0.
        if (PlayerPrefs.GetInt ("lv") < 7)
        {
            PlayerPrefs.SetInt ("lv", 7);
            PlayerPrefs.Save ();
        }
    }

    public void CheckDoneChonNhac (int group)
    {
        if (group == 1)
        {
            isDone1++;
            Debug.Log (isDone1);
            if (isDone1 == 3)
            {
                parDoneCN[0].SetActive (true);
            }
        }

        if (group == 2)
        {
            isDone2++;
            if (isDone2 == 3)
            {
                parDoneCN[1].SetActive (true);
            }
        }

        if (group == 3)
        {
            isDone3++;
            if (isDone3 == 3)
            {
                parDoneCN[2].SetActive (true);
            }
        }

        // Example: with counts at 3, 3 and 2, a group-3 call makes all three equal 3. With 3
        // effects, these start at 0, 0.5 and 1 s, and _CompleteChonNhac runs at 1.2 s.
        if (isDone1 == 3 && isDone2 == 3 && isDone3 == 3)
        {
            EffectChonNhac ();
            Invoke ("_CompleteChonNhac", 0.4f * effChonNhac.Length);
        }
    }

    void AnPopupSangTac ()
    {
        Success ();
        // The y is applied in the bar's local space because islocal is set.
        iTween.MoveTo (bar, iTween.Hash ("y", -0.98f, "time", 0.5f, "easetype", iTween.EaseType.linear, "islocal", true));
        bg_popup.SetActive (false);
        ObjSangTac.SetActive (false);
        UiSangTac.SetActive (false);
        panelLBH.SetActive (false);
        bgSound.Play();
        Invoke ("ShowChonNhac", 1.5f);
    }

    void ShowChonNhac ()
    {
        UiChonNhac.SetActive (true);
    }

    void EffectChonNhac ()
    {
        float temp = 0;
        for (int i = 0; i < effChonNhac.Length; i++)
        {
            StartCoroutine (Wait (effChonNhac[i], temp));
            temp += 0.5f;
        }
    }

    void EffectSangTac ()
    {
        float temp = 0;
        for (int i = 0; i < effSangTac.Length; i++)
        {
            StartCoroutine (Wait (effSangTac[i], temp));
            temp += 0.5f;
        }
    }

    /// <summary>
    /// Activates the effect after its delay and deactivates it once its ParticleSystem's duration
    /// has passed. The object must carry a ParticleSystem.
    /// </summary>
    IEnumerator Wait (GameObject game, float time)
    {
        yield return new WaitForSeconds (time);
        game.SetActive (true);
        StartCoroutine (_HideParticle (game, game.GetComponent<ParticleSystem> ().duration));
    }

    IEnumerator _HideParticle (GameObject particle, float time)
    {
        yield return new WaitForSeconds (time);
        particle.SetActive (false);
    }

    public void Success ()
    {
        AudioManager.ins.HoanThanhAction ();
        for (int i = 0; i < nhan_vat.Length; i++)
        {
            nhan_vat[i].SetTrigger ("success");
        }
    }
}
