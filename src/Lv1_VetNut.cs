/*
 * Fades this object's renderer while an object tagged Lv1_BinhHan stays in the trigger, with
 * particle, Lv1_HanXe fire and a loop sound running from enter. The step ends at alpha 0.4 rather
 * than zero: those effects are stopped and stt goes to Lv1_HanXe.ins.checkSuccess.
 */
using UnityEngine;

public class Lv1_VetNut : MonoBehaviour
{

    public GameObject particle;
    public GameObject help;
    Renderer ren;
    public int stt;
    bool isDone = false;
    public Lv1_VetNut()
    {
    }
    void Start()
    {
        ren = gameObject.GetComponent<Renderer>();
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Lv1_BinhHan" && !isDone)
        {
            help.SetActive(false);
            particle.SetActive(true);
            Lv1_HanXe.ins.Fire(true, false);
            AudioManager.ins.PlaySingleLoop("effect", 3);
           
        }
    }

    void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject.tag == "Lv1_BinhHan" && isDone == false)
        {
            // Stopping at 0.4 leaves part of the sprite visible. From alpha 1 it takes 67 steps of
            // 0.009 to reach about 0.397, so the 68th stay call completes.
            if (ren.material.color.a <= 0.4f)
            {
                // Set before the calls below so that neither exit nor a later stay repeats the
                // stop or the report.
                isDone = true;
                Lv1_HanXe.ins.Fire(false, false);
                AudioManager.ins.StopSingle("effect", 3);
                particle.SetActive(false);
                Lv1_HanXe.ins.checkSuccess(stt);
            }
            else
            {

                Color tempColor = ren.material.color;
                tempColor.a -= 0.009f;
                ren.material.color = tempColor;
                
            }


        }


    }
    void OnTriggerExit2D(Collider2D other)
    {
        // Stops the torch, sound and particle only while unfinished. On completion the stay
        // handler has already turned them off.
        if (other.gameObject.tag == "Lv1_BinhHan" && isDone== false)
        {
            Lv1_HanXe.ins.Fire(false, true);
            AudioManager.ins.StopSingle("effect", 3);
            particle.SetActive(false);
        }


    }
}
