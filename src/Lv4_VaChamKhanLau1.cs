/*
 * Single wipe target for Lv4_KhanLau1. While the cloth overlaps, its own alpha drops by 0.009 each
 * stay callback. At zero it reports stt once to Lv4_KhanLau1.ins.
 */
using UnityEngine;

public class Lv4_VaChamKhanLau1 : MonoBehaviour
{
    public GameObject particle;
    public int stt;
    private float time;
    bool check;
    bool isDone;
    private Renderer ren;
    bool check_particle = false;
    void Start()
    {
        ren = this.gameObject.GetComponent<Renderer>();
        // The particle only comes back after an exit has set this flag.
        check_particle = false;
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Lv4_KhanLau" && !isDone)
        {
            col.gameObject.GetComponent<Lv4_KhanLau1>().showParticle(true);
            AudioManager.ins.PlaySingle("effect", 3, true);
        }
    }

    void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject.tag == "Lv4_KhanLau" && !isDone)
        {            
            // From alpha 1, roughly 112 stay callbacks reach zero, because 112 × 0.009 is just
            // over 1.
            if (ren.material.color.a <= 0 && !isDone)
                {
                    isDone = true;
                    particle.SetActive(true);
                    Debug.Log("Done Khan Lau");
                    // Reports through the static instance, while particle toggles go to the
                    // component on the cloth, so both must be the same Lv4_KhanLau1.
                    Lv4_KhanLau1.ins.checkSuccess(stt);
                    col.gameObject.GetComponent<Lv4_KhanLau1>().showParticle(false);
                }
                else
                {
                    if (check_particle)
                    {
                        check_particle = false;
                        col.gameObject.GetComponent<Lv4_KhanLau1>().showParticle(true);
                    }
                    Color color = ren.material.color;
                    color.a -= 0.009f;
                    ren.material.color = color;
                }            
        }
    }
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "Lv4_KhanLau")
        {
            other.gameObject.GetComponent<Lv4_KhanLau1>().showParticle(false);
            // The next stay callback sees this flag and shows the particle again.
            check_particle = true;
        }
    }
}
