/*
 * Tapped piece of cut fruit: hides the popup background and flies itself to trans while spinning
 * and shrinking.
 */
using UnityEngine;
public class Lv3_GotXongBT : MonoBehaviour
{
    public GameObject bg_popup;
    public Transform trans;
    public int stt;

    void OnMouseDown()
    {
        AudioManager.ins.PlayMusic("ui", 0);
        bg_popup.SetActive(false);
        SpriteRenderer ren = GetComponent<SpriteRenderer>();
        // Order 50 on the "Default" layer draws it above the other sprites on that layer during
        // the flight.
        ren.sortingOrder = 50;
        ren.sortingLayerName = "Default";

        iTween.MoveTo(gameObject, iTween.Hash("position", trans.position, "time", 0.5f, "easetype", iTween.EaseType.easeInOutBack));
        // A target of 720 on z gives two full turns in 0.5 s. The scale tween runs 0.1 s longer
        // than the move and rotation.
        iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0, 0, 720), "time", 0.5f, "easetype", iTween.EaseType.easeInOutBack));
        iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0.25f, 0.25f, 0.25f), "time", 0.6f, "easetype", iTween.EaseType.easeInOutBack));
    }
}
