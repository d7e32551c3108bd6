/*
 * On start, steps the ScrollSnap on scroll one screen forward and then, after 0.5 s, one screen
 * back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Lv5_Test_UI : MonoBehaviour
{
    public GameObject scroll;

    void Start ()
    {
        StartCoroutine (Change());
    }

    IEnumerator Change ()
    {
        scroll.GetComponent<UnityEngine.UI.Extensions.ScrollSnap> ().NextScreen ();
        yield return new WaitForSeconds (0.5f);
        scroll.GetComponent<UnityEngine.UI.Extensions.ScrollSnap> ().PreviousScreen ();
    }
}
