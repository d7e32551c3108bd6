/*
 * A click fires the Lv9_NhanVat success reaction and disables and stops this button. HienDen then
 * turns on each den_san_khau object 0.5 seconds apart and, after one more 0.5 seconds, enables and
 * animates the next action. With three objects, this takes 2 seconds after the click.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Lv9_Button_DenSanKhau : MonoBehaviour {

    public GameObject nextAction;
    public GameObject[] den_san_khau;
    private void OnMouseDown()
    {
        AudioManager.ins.PlaySingle("ui", 0);
        Lv9_NhanVat.ins.Success();
        GetComponent<Collider2D>().enabled = false;
        GetComponent<Animation>().Stop();
        StartCoroutine(HienDen());
    }
    IEnumerator HienDen()
    {
        for(int i=0;i<den_san_khau.Length;i++)
        {
            den_san_khau[i].SetActive(true);
            yield return new WaitForSeconds(0.5f);
        }
        yield return new WaitForSeconds(0.5f);
        nextAction.GetComponent<Collider2D>().enabled = true;
        nextAction.GetComponent<Animation>().Play();
    }
}
