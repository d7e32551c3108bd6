/*
 * Fruit-pick button that sends its stt to Lv3_GM_GotHoaQua.ShowHoaQuaGot. Taps are ignored while a
 * previous fruit is still waiting to be cut.
 */
using UnityEngine;

public class Lv3_GotQuaBT : MonoBehaviour
{
    public int stt;

    void OnMouseDown()
    {
        AudioManager.ins.PlayMusic("ui", 0);
        if (!Lv3_GM_GotHoaQua.ins.isCut)
        {
            Lv3_GM_GotHoaQua.ins.ShowHoaQuaGot(stt);
        }
    }
}
