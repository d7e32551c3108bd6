/*
 * Single wipe target for Lv4_KhanLau2. Its own alpha fades by 0.009 per stay callback while an
 * object tagged "Lv4_KhanLau" overlaps. At zero it reports stt to Lv4_KhanLau2.ins once.
 */
using UnityEngine;

public class Lv4_VaChamKhanLau2 : MonoBehaviour
{
    public GameObject particle;
    public int stt;
    private float time;
    bool check;
    /// <summary>
    /// Set at the first zero alpha; it blocks further fading, sounds and reports.
    /// </summary>
    bool isDone;
    private Renderer ren;
    bool check_particle = false;
    void Start()
    {
        ren = this.gameObject.GetComponent<Renderer>();
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Lv4_KhanLau" && !isDone)
        {
            col.gameObject.GetComponent<Lv4_KhanLau2>().showParticle(true);
            AudioManager.ins.PlaySingle("effect", 3, true);
        }
    }

    void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject.tag == "Lv4_KhanLau" && !isDone)
        {
            // Roughly 112 callbacks take a fully opaque renderer to zero.
            if (ren.material.color.a <= 0 && !isDone)
                {
                    isDone = true;
                    particle.SetActive(true);
                    // Lv4_KhanLau2 counts two such reports before finishing.
                    Lv4_KhanLau2.ins.checkSuccess(stt);
                    col.gameObject.GetComponent<Lv4_KhanLau2>().showParticle(false);
                }
                else
                {
                    if (check_particle)
                    {
                        check_particle = false;
                        col.gameObject.GetComponent<Lv4_KhanLau2>().showParticle(true);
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
            other.gameObject.GetComponent<Lv4_KhanLau2>().showParticle(false);
            // Re-arms the particle for the next overlap.
            check_particle = true;
        }
    }
}
