/*
 * Success calls AudioManager.HoanThanhAction and fires the success trigger on every nhan_vat
 * animator; buttons reach it through the static ins.
 */
using UnityEngine;

public class Lv9_NhanVat : MonoBehaviour {
    public Animator[] nhan_vat;

    public static Lv9_NhanVat ins;
    // Use this for initialization
    void Start () {
        ins = this;
	}

    public void Success()
    {
        AudioManager.ins.HoanThanhAction();
        for (int i=0;i<nhan_vat.Length;i++)
        {
            nhan_vat[i].SetTrigger("success");
        }
    }
}
