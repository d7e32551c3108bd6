/*
 * Fills the CanHold hooks so a held object hides its help and stands upright, and on release shows
 * the help and tilts back by the rotation angle. Lv9_VaChamKhungSanKhau reads order and stt.
 */
using UnityEngine;
public class Lv9_KeoKhungSanKhau : CanHold {
    public GameObject helpItem;
    public int order;
    public int stt;
    public float rotation = -45;

    public override void Prepare()
    {
    }
    public override void StartHold()
    {
        helpItem.SetActive(false);
        transform.localRotation = Quaternion.Euler(0, 0, 0);
    }
    public override void Moving()
    {
    }
    public override void EndMove()
    {
        helpItem.SetActive(true);
        transform.localRotation = Quaternion.Euler(0, 0, rotation);
    }
    public override void FinishHold()
    {
    }
    public override void End()
    {
    }
    
}
