/*
 * Overrides the CanHold hooks: StartHold hides hideObj and help and raises alpha, EndMove brings
 * hideObj back and resets alpha to 1, and FinishHold shows help. checkSuccess counts reports from
 * Lv1_VaChamXaBong. The third report completes the step by changing UI, signalling Lv1_NhanVat,
 * enabling bom_xe's collider, animating the item menu and destroying xa_bong. ins is set in
 * Prepare, so calls from the other classes need Prepare to have run.
 */
using UnityEngine;

public class Lv1_XaBong : CanHold
{
    public GameObject particle;
    public GameObject hideObj;
    public GameObject help;
    public static Lv1_XaBong ins;
    public GameObject bom_xe;
    public GameObject xa_bong;
    bool isDone;
    Renderer ren;

    int num;
    public Lv1_XaBong()
    {

    }
    public override void Prepare()
    {
        ins = this;
        ren = gameObject.GetComponent<Renderer>();

    }

    public override void StartHold()
    {
        hideObj.SetActive(false);
        help.SetActive(false);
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
        if (!isDone)
        {
            // After completion the HelpScale hint is skipped, because isDone is set only in the
            // completing branch of checkSuccess.
            hideObj.GetComponent<Animation>().Play("HelpScale");
        }
        Color tempColor = ren.material.color;
        tempColor.a = 1.0f;
        ren.material.color = tempColor;
    }
    public override void FinishHold()
    {
        help.SetActive(true);
        // Once three reports are in, releasing the hold also turns off the CircleCollider2D.
        if (num == 3)
        {
            gameObject.GetComponent<CircleCollider2D>().enabled = false;
        }

    }
    public override void End()
    {

        Debug.Log("ok");
        Color tempColor = ren.material.color;
        tempColor.a = 1.0f;
        ren.material.color = tempColor;
    }

    public void setCollider2D()
    {
        // Called by Lv1_XitNuoc when its step completes, which enables this object after the spray
        // step.
        gameObject.GetComponent<Collider2D>().enabled = true;
    }
    public void showParticle(bool val)
    {
        particle.SetActive(val);
    }

    public void TestComplete()
    {
        // Starting at 2 means the single checkSuccess below raises num to 3 and completes at once.
        num = 2;
        checkSuccess();
    }
    public void checkSuccess()
    {
        num++;
        if (num == 3)
        {
            isDone = true;
            Lv1_GameManage.ins.changeUI();
            Lv1_NhanVat.ins.Success();
            bom_xe.GetComponent<Collider2D>().enabled = true;
            Lv1_ShowItemMenu.ins.Animator();
            Destroy(xa_bong);
        }
        else
        {
            AudioManager.ins.PlayMusic("done");
        }
    }
}
