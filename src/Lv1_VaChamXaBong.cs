/*
 * Fades every renderer in objHihe while an object tagged Lv1_XaBong stays in the trigger. When one
 * of them reaches zero alpha, it shows particle and calls Lv1_XaBong.ins.checkSuccess once. Enter
 * and exit show and hide the Lv1_XaBong particle and are not gated by isDone, so they still react
 * after completion.
 */
using UnityEngine;

public class Lv1_VaChamXaBong : MonoBehaviour
{

    public GameObject particle;
    public GameObject[] objHihe;
    bool isDone;
    bool check_particle;
    public Lv1_VaChamXaBong()
    {

    }
    void Start()
    {

    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Lv1_XaBong")
        {
            col.gameObject.GetComponent<Lv1_XaBong>().showParticle(true);
            AudioManager.ins.PlaySingle("effect", 1, true);
        }
    }

    void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject.tag == "Lv1_XaBong" && !isDone)
        {
            // There is no break. In the pass that sets isDone, the later renderers fail the isDone
            // test, take the else branch and lose one more 0.009 step.
            for (int i = 0; i < objHihe.Length;i++)
            {
                Renderer ren = objHihe[i].GetComponent<Renderer>();
                if (ren.material.color.a <= 0.0f && isDone == false)
                {
                    
                    isDone = true;
                    particle.SetActive(true);
                    Lv1_XaBong.ins.checkSuccess();
                   
                }
                else
                {

                    if (check_particle)
                    {
                        check_particle = false;
                        col.gameObject.GetComponent<Lv1_XaBong>().showParticle(true);
                    }

                    Color tempColor = ren.material.color;
                    tempColor.a -= 0.009f;
                    ren.material.color = tempColor;
                    
                }
            }


        }


    }

    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == "Lv1_XaBong")
        {
            col.gameObject.GetComponent<Lv1_XaBong>().showParticle(false);
            // Makes the next unfinished stay call show again the particle that exit just hid.
            check_particle = true;
        }
    }
}
