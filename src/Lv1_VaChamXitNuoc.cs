/*
 * Counts contact time with an object tagged Lv1_BinhXit. After enough stay calls it shows
 * particle, plays HienDan and then giot_nuoc on each giot_nuoc entry, and reports stt to
 * Lv1_XitNuoc.ins.checkSuccess.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Lv1_VaChamXitNuoc : MonoBehaviour
{

    public GameObject particle;
    public GameObject[] giot_nuoc;
    public int stt;
    float time;
    bool check = false;
    public Lv1_VaChamXitNuoc()
    {

    }

    void OnTriggerEnter2D(Collider2D col)
    {
       
    }

    void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject.tag == "Lv1_BinhXit")
        {
            // Adds 0.04 per stay call and is never reset on exit, so separate touches add up.
            // Passing 3 takes roughly 75 calls.
            time += 0.04f;
            if (time > 3f && !check)
            {
                // check makes the reveal and the report happen only once.
                check = true;
                particle.SetActive(true);
                for ( int i = 0; i < giot_nuoc.Length; i++)
                {

                    giot_nuoc[i].GetComponent<Animation>().Play("HienDan");
                    StartCoroutine(_ChangeAnimation(giot_nuoc [i] )) ;
                }
               
                Lv1_XitNuoc.ins.checkSuccess(stt);
            }
           
    
        }

    }
    IEnumerator _ChangeAnimation(GameObject ani)
    {
        // Waits 0.8 seconds so HienDan plays before giot_nuoc replaces it.
        yield return new WaitForSeconds(0.8f);
        ani.GetComponent<Animation>().Play("giot_nuoc");
        
    }

    void OnTriggerExit2D(Collider2D col)
    {

    }
}
