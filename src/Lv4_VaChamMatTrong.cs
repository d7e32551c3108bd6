/*
 * Finishes the drag step on the first overlap with an object tagged "lv4_mattrong". It snaps that
 * object to pos_new and stops its dragging. It unlocks the next action and shows the completion
 * effect one second later.
 */
using UnityEngine;
using System.Collections;

public class Lv4_VaChamMatTrong : MonoBehaviour
{
	public GameObject particle;
    public Transform pos_new;
    public GameObject helpItem;
    public GameObject helpUI;
    public GameObject nextAction;
    public GameObject nextIcon;
    public GameObject icon;
    bool isDone;
    void OnTriggerEnter2D(Collider2D col)
	{
         if (col.gameObject.tag == "lv4_mattrong" && !isDone)
         {
            AudioManager.ins.PlayMusic("done", 0);
            isDone = true;
            particle.SetActive(true);
            // Turning off Lv4_SuaMatTrong on the dropped object stops further dragging.
            col.gameObject.GetComponent<Lv4_SuaMatTrong>().enabled = false;
            col.gameObject.transform.position = pos_new.position;
            icon.SetActive(true);
            // The icon fades to half alpha over 0.1 seconds.
            iTween.ColorTo(icon, iTween.Hash("a", 0.5f, "time", 0.1f));
            nextAction.GetComponent<Collider2D>().enabled = true;
            helpItem.SetActive(false);
            helpUI.SetActive(true);
            helpUI.GetComponent<SpriteRenderer>().enabled = false;
            // Moves the help pointer to UI slot 1, while helpUI stays active with its sprite
            // hidden.
            ControlHelp.ins.Move("UI",1);
            StartCoroutine(_waitComplete());
        }
	}

    IEnumerator _waitComplete()
    {
        yield return new WaitForSeconds(1f);
        EffectComplete.ins.Complete();
        // The next icon starts pulsing only after the completion effect.
        nextIcon.GetComponent<Animation>().Play("HelpScale");
    }
}
