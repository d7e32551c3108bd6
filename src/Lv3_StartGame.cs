/*
 * Stores this instance in the static ins at Start, so other code can call StartGame to show the UI
 * object.
 */
using UnityEngine;

public class Lv3_StartGame : MonoBehaviour
{
    public GameObject UI;

    public static Lv3_StartGame ins;
    void Start()
    {

        ins = this;
    }

    public void StartGame()
    {
        UI.SetActive(true);
    }
}
