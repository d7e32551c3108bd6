/*
 * Drives the spray step through the CanHold hooks. StartHold shows particle and helpXitNuoc, hides
 * hideObj and ConTrolHelp and starts a loop sound, and EndMove and FinishHold undo those between
 * them. checkSuccess takes stt values from Lv1_VaChamXitNuoc. The first report removes its index
 * and moves the Lv4_HelpXitNuoc hint to the other one. The second completes the step by changing
 * UI, enabling Lv1_XaBong's collider, animating the item menu, signalling Lv1_NhanVat and
 * destroying each BinhXit.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Lv1_XitNuoc : CanHold
{

    public static Lv1_XitNuoc ins;
    public GameObject icon;
    public GameObject particle;
    public GameObject hideObj;
    public GameObject ConTrolHelp;
    public GameObject helpXitNuoc;
    public GameObject[] BinhXit;
    Renderer ren;

    int num;
    /// <summary>
    /// Pending target indices 0 and 1, filled in Prepare.
    /// </summary>
    ArrayList myAL = new ArrayList();
    public Lv1_XitNuoc()
    {

    }
    public override void Prepare()
    {
        ins = this;
        ren = gameObject.GetComponent<Renderer>();
        myAL.Add(0);
        myAL.Add(1);
    }

   
    public override void StartHold()
    {
        particle.SetActive(true);
        hideObj.SetActive(false);
        ConTrolHelp.SetActive(false);
        helpXitNuoc.SetActive(true);
        AudioManager.ins.PlaySingleLoop("effect", 0);

        Color tempColor = ren.material.color;
        Debug.Log(tempColor);
        tempColor.a = 255f;
        ren.material.color = tempColor;
    }
    public override void Moving()
    {

    }
    public override void EndMove()
    {
        hideObj.SetActive(true);
        icon.GetComponent<Animation>().Play("HelpScale");
        AudioManager.ins.StopSingle("effect", 0);
        Color tempColor = ren.material.color;
        tempColor.a = 1.0f; 
        ren.material.color = tempColor;
    }
    public override void FinishHold()
    {
        ConTrolHelp.SetActive(true);
        helpXitNuoc.SetActive(false);
        particle.SetActive(false);

    }
    public override void End()
    {

        Debug.Log("ok");
        Color tempColor = ren.material.color;
        tempColor.a = 1.0f;
        ren.material.color = tempColor;
    }

    public void TestComplete()
    {
        // Presets num so that the one checkSuccess call reaches 2 and runs the completion branch.
        num = 1;
        checkSuccess(0);
    }
    public void checkSuccess(int t)
    {
        num++;
        if (num == 2)
        {
            Lv1_GameManage.ins.changeUI();
            ConTrolHelp.SetActive(false);
            Lv1_XaBong.ins.setCollider2D();
            helpXitNuoc.SetActive(false);
            Lv1_ShowItemMenu.ins.Animator();
            Lv1_NhanVat.ins.Success();
            for (int i = 0; i < BinhXit.Length;i++ )
            {
                Destroy (BinhXit[i]);
            }
          
           
        }
        else
        {
            // ArrayList.Remove compares boxed ints by value. For example, checkSuccess(0) leaves
            // the list as just 1, so the hint moves to index 1.
            myAL.Remove(t);
            Lv4_HelpXitNuoc.ins.Move((int)myAL[0]);
            AudioManager.ins.PlayMusic("done");
        }
    }
}
