/*
 * Pour button: disables its own collider so it fires once, then starts Lv3_GoiYCongThuc's pour
 * chain.
 */
using UnityEngine;

public class Lv3_RotXinhToRaCoc : MonoBehaviour
{
    void OnMouseDown()
    {
        gameObject.GetComponent<Collider2D>().enabled = false;
        Lv3_GoiYCongThuc.ins.RotSinhToRaCoc();
    }
}
