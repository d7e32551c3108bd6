/*
 * On click, plays the UI sound, opens show_phim_dan and plays the icon's "Food" animation.
 */
using UnityEngine;

public class Lv4_SuaPhimDanBT : MonoBehaviour
{
    public GameObject helpUI;
    public GameObject show_phim_dan;
    public GameObject icon;
    private void OnMouseDown()
    {
        AudioManager.ins.PlayMusic("ui", 0);
        helpUI.SetActive(false);
        show_phim_dan.SetActive(true);
        // Turning off its own collider keeps later clicks from firing this again.
        GetComponent<Collider2D>().enabled = false;
        icon.GetComponent<Animation>().Play("Food");
    }
}
