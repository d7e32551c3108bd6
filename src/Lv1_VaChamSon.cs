/*
 * Fades this object's own renderer by 0.015 alpha per stay call while an object tagged Lv1_Son is
 * inside. At zero alpha it finishes by showing particle and reporting stt to
 * Lv1_Son.ins.checkSuccess. Enter hides help, starts a sound and calls CheckHelp(false), while
 * exit calls CheckHelp(true) even after completion.
 */
using UnityEngine;

public class Lv1_VaChamSon : MonoBehaviour
{

    public GameObject particle;
    public GameObject help;
    public int stt;
    Renderer ren;
    bool isDone = false;
    public Lv1_VaChamSon()
    {
    }
    void Start()
    {
        ren = gameObject.GetComponent<Renderer>();
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Lv1_Son" && !isDone)
        {
            help.SetActive(false);
            AudioManager.ins.PlaySingle("effect", 1,true);
            Lv1_Son.ins.CheckHelp(false);
        }
    }

    void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject.tag == "Lv1_Son" && !isDone)
        {
            if (ren.material.color.a <= 0.0f)
            {
                isDone = true;
                Lv1_Son.ins.CheckHelp(false);
                particle.SetActive(true);
                if (particle.GetComponent<ParticleSystem>().IsAlive() == false) 
                {
                    Destroy(particle);
                }
                Lv1_Son.ins.checkSuccess(stt);
            }
            else
            {

                // From alpha 1, 67 stay calls take the value just below zero, so completion comes
                // on the 68th call. That is sooner than the 0.009 steps used by the other fading
                // triggers here.
                Color tempColor = ren.material.color;
                tempColor.a -= 0.015f;
                ren.material.color = tempColor;
                
            }


        }


    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "Lv1_Son")
        {
            Lv1_Son.ins.CheckHelp(true);
        }
    }
}
