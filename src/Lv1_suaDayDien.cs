/*
 * On a mouse click on this collider, plays this object's animation and complete's, and activates
 * each entry of particle. After 0.8 seconds it reports stt to Lv1_SuaDenBT.ins.checkSuccess. A
 * particle system that is not alive right after activation is destroyed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Lv1_suaDayDien : MonoBehaviour
{

    public GameObject complete;
    public GameObject[] particle;
    public int stt;
    public Lv1_suaDayDien()
    {

    }
    void Start()
    {

    }

    void OnMouseDown()
    {
        gameObject.GetComponent<Animation>().Play();
        complete.GetComponent<Animation>().Play();
        StartCoroutine(WaitSuccess());
        for (int i = 0; i < particle.Length; i++)
        {
            particle[i].SetActive(true);
            if (particle[i].GetComponent<ParticleSystem>().IsAlive() == false)
            {
                Destroy(particle[i]);
            }
            
        }
    }

    IEnumerator WaitSuccess()
    {
        yield return new WaitForSeconds(0.8f);
        Lv1_SuaDenBT.ins.checkSuccess(stt);
    }

}
