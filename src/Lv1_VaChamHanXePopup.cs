/*
 * Fades every renderer in hideObj while an object tagged lv1_binh_han_popup stays in this trigger.
 * The step finishes once a renderer's alpha reaches zero: it stops Lv1_HanXePopup's fire and the
 * loop sound and calls Lv1_DenPhaVo.ins.HoanThanh. isDone then blocks all three handlers.
 */
using UnityEngine;

public class Lv1_VaChamHanXePopup : MonoBehaviour
{

    public GameObject help;
    public GameObject[] hideObj;
    bool isDone = false;
    public Lv1_VaChamHanXePopup()
    {
        
    }
    void Start()
    {

    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "lv1_binh_han_popup" && !isDone)
        {
            // The torch effect and loop sound run only while the torch is touching. Exit stops
            // both while the step is unfinished, the finished weld in the stay step.
            help.SetActive(false);
            Lv1_HanXePopup.ins.Fire(true, false);
            AudioManager.ins.PlaySingleLoop("effect", 3);
        }
    }

    void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject.tag == "lv1_binh_han_popup" && !isDone)
        {
            // Every renderer loses 0.009 alpha per stay call. From alpha 1, the first one checked
            // passes zero after 112 calls, so the 113th call completes the step, and break stops
            // fading the rest.
            for (int i = 0; i < hideObj.Length; i++)
            {
                Renderer ren = hideObj[i].GetComponent<Renderer>();
                if (ren.material.color.a <= 0.0f)
                {
                  
                    isDone = true;
                    Lv1_HanXePopup.ins.Fire(false, false);
                    AudioManager.ins.StopSingle("effect", 3);
                    Lv1_DenPhaVo.ins.HoanThanh();
                    break;
                }
                else
                {
                    Color tempColor = ren.material.color;
                    tempColor.a -= 0.009f;
                    ren.material.color = tempColor;
                 
                }
            }


        }
     
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "lv1_binh_han_popup" && !isDone)
        {
            Lv1_HanXePopup.ins.Fire(false, true);
            AudioManager.ins.StopSingle("effect", 3);
        }


    }
}
