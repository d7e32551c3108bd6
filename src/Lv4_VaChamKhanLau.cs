/*
 * Wipes a group of renderers while an object tagged "Lv4_KhanLau" overlaps. Each stay callback
 * lowers every renderer's alpha by 0.009. As soon as one of them reaches zero, the step reports
 * stt and stops. Leaving hides the particle, and coming back shows it again.
 */
using UnityEngine;
using System.Collections;

public class Lv4_VaChamKhanLau : MonoBehaviour
{	
	public GameObject particle;
	public GameObject[] objHihe;
	public int stt;
	private float time;
	bool check;
	bool isDone;
    bool check_particle = false;
    void OnTriggerEnter2D(Collider2D col)
	{
        if(col.gameObject.tag == "Lv4_KhanLau" && !isDone)
		{        
            col.gameObject.GetComponent<Lv4_KhanLau>().showParticle(true);
            // The sound plays with its loop flag set.
            AudioManager.ins.PlaySingle("effect", 3,true);            
        }
	}

    void OnTriggerStay2D(Collider2D col)
	{
		if(col.gameObject.tag == "Lv4_KhanLau" && !isDone)
        {
            for (int i = 0; i < objHihe.Length; i++)
			{
				Renderer ren = objHihe[i].GetComponent<Renderer>();								
				// Starting from alpha 1, about 112 stay callbacks bring a renderer to zero or
				// below.
				if(ren.material.color.a <= 0 && !isDone)
				{
					isDone = true;
				 	particle.SetActive(true);
                    // Reports through the overlapping object's own Lv4_KhanLau component rather
                    // than a static instance.
                    col.GetComponent<Lv4_KhanLau>().checkSuccess(stt);
                    col.gameObject.GetComponent<Lv4_KhanLau>().showParticle(false);
                }
 				else
				{					
					if(check_particle)
					{
						check_particle = false;
						col.gameObject.GetComponent<Lv4_KhanLau>().showParticle(true);    
					}
 		            Color color = ren.material.color;
		            color.a -= 0.009f;
                    ren.material.color = color;
 				}
			}
        }
	}

	void OnTriggerExit2D(Collider2D other)
	{       
		if(other.gameObject.tag == "Lv4_KhanLau")
		{
 			other.gameObject.GetComponent<Lv4_KhanLau>().showParticle(false);	
			// Marks the particle to show again on the next stay callback.
			check_particle = true;
        }
	}


	/// <summary>
	/// Waits 0.8 seconds, then plays "giot_nuoc" on the given object.
	/// </summary>
	IEnumerator _ChangeAnimation(GameObject ani)
	{
		yield return new WaitForSeconds(0.8f);
        ani.GetComponent<Animation>().Play("giot_nuoc");
    }
}
