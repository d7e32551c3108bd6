/*
 * Fades this object's own renderer while an object tagged lv1_khan_lau_popup stays in the trigger.
 * At zero alpha it sets isDone, shows particle, calls Lv1_DenPhaVo.ins.LauVetBan and hides the
 * colliding object's particle. Enter and exit toggle that object's particle through
 * Lv1_PopupKhanLau.showParticle, and enter also starts a sound.
 */
using UnityEngine;

public class Lv1_VaChamKhanLauPopup : MonoBehaviour
{

    public GameObject particle;
    public int stt;
    float time;
    bool check = false;
    bool isDone = false;
    Renderer ren;
    /// <summary>
    /// Set by exit so that the next unfinished stay call shows the colliding object's particle
    /// again; the stay call clears it after doing so.
    /// </summary>
    bool check_particle;
    public Lv1_VaChamKhanLauPopup()
    {

    }
    void Start()
    {
        ren = gameObject.GetComponent<Renderer>();
        check_particle = false;
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "lv1_khan_lau_popup" && !isDone)
        {
            col.gameObject.GetComponent<Lv1_PopupKhanLau>().showParticle(true);
            AudioManager.ins.PlaySingle("effect", 1, true);
            
        }
    }

    void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject.tag == "lv1_khan_lau_popup" && !isDone)
        {
            if (ren.material.color.a <= 0.0f && isDone == false)
            {
                isDone = true;
                particle.SetActive(true);
                Debug.Log("Done Khan Lau");
                Lv1_DenPhaVo.ins.LauVetBan();
                col.gameObject.GetComponent<Lv1_PopupKhanLau>().showParticle(false);
            }
            else
            {

                if (check_particle)
                {
                    check_particle = false;
                    col.gameObject.GetComponent<Lv1_PopupKhanLau>().showParticle(true);
                }

                Color tempColor = ren.material.color;
                // Fades by 0.009 per stay call, so from alpha 1 the value passes zero after 112
                // calls and the next call finishes the step.
                tempColor.a -= 0.009f;
                ren.material.color = tempColor;
               
            }


        }


    }
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "lv1_khan_lau_popup")
        {
            // Not gated by isDone, so leaving after completion still hides the particle and sets
            // check_particle. That flag has no effect once isDone blocks the stay handler.
            other.gameObject.GetComponent<Lv1_PopupKhanLau>().showParticle(false);
            check_particle = true;
        }


    }
}
