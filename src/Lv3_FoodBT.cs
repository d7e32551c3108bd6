/*
 * Button that, when tapped, hides the help UI, opens the food popup with its background and plays
 * the "Food" animation on the icon.
 */
using UnityEngine;

public class Lv3_FoodBT : MonoBehaviour
{
    public GameObject helpUI, Popup;
    public GameObject icon;
    public GameObject bg_popup;
    public ACTION type;

    void Start()
    {

    }

    void OnMouseDown()
    {

        AudioManager.ins.PlayMusic("ui", 0);
        helpUI.SetActive(false);
        Popup.SetActive(true);
        bg_popup.SetActive(true);
        icon.GetComponent<Animation>().Play("Food");
        // Disabling its own collider means later taps do nothing until other code enables it
        // again.
        gameObject.GetComponent<Collider2D>().enabled = false;
    }
}
