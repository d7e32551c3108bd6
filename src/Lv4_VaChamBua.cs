/*
 * Detects the hammer object reaching this target and reports its stt to Lv4_GoBua once.
 */
using UnityEngine;

public class Lv4_VaChamBua : MonoBehaviour
{
    public GameObject helpItem;
    public int stt;
    bool isDone;
	void OnTriggerEnter2D(Collider2D col)
	{
        if(col.gameObject.tag == "lv4_bua" && !isDone)
        {
            // Turns off both hammer colliders and its Lv4_HoldBua, so the hammer can no longer be
            // dragged or trigger other targets.
            col.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            col.gameObject.GetComponent<CircleCollider2D>().enabled = false;
            isDone = true;
            helpItem.SetActive(false);
            col.gameObject.GetComponent<Lv4_HoldBua>().enabled = false;
            Lv4_GoBua.ins.action(stt);
        }
	}
}
