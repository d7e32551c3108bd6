/*
 * On the first stay call with an object tagged lv1_son_popup, turns on this object's
 * SpriteRenderer, shows particle and reports stt to Lv1_DenPhaVo.ins.SonDenXe. isDone keeps that
 * to a single report, and unlike the fading triggers no contact time is needed.
 */
using UnityEngine;

public class Lv1_VanChamSonPopup : MonoBehaviour
{

    public GameObject particle;
    public int stt;
    float time;
    bool isDone = false;
    Renderer ren;
    public Lv1_VanChamSonPopup()
    {

    }
    void Start()
    {
        ren = gameObject.GetComponent<Renderer>();
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        
    }

    void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject.tag == "lv1_son_popup" && !isDone)
        {
           
            gameObject.GetComponent<SpriteRenderer>().enabled = true;
            isDone = true;
            particle.SetActive(true);
            Lv1_DenPhaVo.ins.SonDenXe(stt);
            
        }


    }
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "lv1_son_popup" )
        {
           
        }


    }
}
