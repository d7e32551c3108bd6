/*
 * Forwards a tap to Lv5_GameManage.Move with this object's position, type and stt. The sound plays
 * even when isAction blocks the move.
 */
using UnityEngine;

public class Lv5_Item : MonoBehaviour
{
    public LV5_TYPE type;
    public int stt;
    GameObject item;

    public void Move ()
    {
        AudioManager.ins.PlayMusic ("ui", 0);
        if (Lv5_GameManage.ins.isAction)
        {
            Lv5_GameManage.ins.Move (type, this.gameObject.transform.position, stt);
        }
    }
}
