/*
 * Lets the player drag an object no higher than its starting height and flings it off screen once
 * it crosses a boundary. Mouse events toggle isHold and tell Lv8_GMVutDo to hide or show its help.
 * Done tweens the object out and reports its stt index to Lv8_GMVutDo.CheckDone.
 */
using UnityEngine;

public class Lv7_VutDoVat : MonoBehaviour {
    public int stt;

    private bool isDone;

    // Use this for initialization
    void Start()
    {
        // The starting height caps dragging: OnMouseDrag ignores pointer positions above it.
        block_y = gameObject.transform.position.y;
    }

    bool isHold;
    float block_y;
    private void OnMouseDown()
    {
        isHold = true;
        AudioManager.ins.PlayMusic("ui", 0);
        Lv8_GMVutDo.ins.HideHelp();
    }

    private void OnMouseUp()
    {
        if(isHold)
        {
            isHold = false;
            if (!isDone)
            {
                Lv8_GMVutDo.ins.ShowHelp();
            }
        }
    }
    private void OnMouseDrag()
    {
        if (isHold)
        {
            Vector3 movement = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            if (movement.y <= block_y)
            {
                movement.z = transform.position.z;
                transform.position = movement;
                // Boundaries are checked in order: y above 2.3, y below -0.7, then x beyond 1.8 or
                // -1.8. The first one hit picks the exit direction; for example, x 2.0 at y 0
                // sends the object to x 6.
                if (transform.position.y > 2.3f)
                {
                    Done(new Vector3(transform.position.x, 6, transform.position.z));
                }
                else if (transform.position.y < -0.7f)
                {
                    Done(new Vector3(transform.position.x, -6, transform.position.z));
                }
                else if (transform.position.x > 1.8f)
                {
                    Done(new Vector3(6, transform.position.y, transform.position.z));
                }
                else if (transform.position.x < -1.8f)
                {
                    Done(new Vector3(-6, transform.position.y, transform.position.z));
                }
            }
        }
    }
    void Done(Vector3 move)
    {
        isHold = false;
        isDone = true;
        iTween.MoveTo(gameObject, iTween.Hash("position", move, "time", 0.5f, "easetype", iTween.EaseType.linear));
        Lv8_GMVutDo.ins.CheckDone(stt);
    }
}
