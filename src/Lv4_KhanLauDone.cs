/*
 * Counts two completion reports. After the first report it sends the help for the remaining index
 * to Lv4_HelpXitNuoc. After the second it hides the popup and UI, shows the completion effect,
 * reports index 0 to Lv4_NhacCuHong, and turns on the particles 1.5 seconds later.
 */
using UnityEngine;
using System.Collections;

public class Lv4_KhanLauDone : MonoBehaviour
{
	public GameObject helpItem;
    public GameObject popup;
    public GameObject UI;
    public GameObject[] particleDone;

	public static Lv4_KhanLauDone ins;
	private int num;
	ArrayList myAL = new ArrayList();

	void Start()
	{
		ins = this;
        // Start fills myAL with 0 and 1; a report for 1 leaves 0 as the next help target.
        num = 0;
        myAL.Add(0);
        myAL.Add(1);
	}
	public void checkSuccess(int t)
	{
        num++;       
        if (num == 2)
		{            
            helpItem.SetActive(false);
            StartCoroutine(_waitComplete());
        }
		else
		{
            myAL.Remove(t);
            Lv4_HelpXitNuoc.ins.Move((int)myAL[0]);
        }
	}

    IEnumerator _waitComplete()
    {
        yield return new WaitForSeconds(1f);
        EffectComplete.ins.Complete();
        // Schedules the particles first, so they appear 1.5 seconds after this point while the
        // lines below run at once.
        Invoke("_waitDoneNhacCuHong", 1.5f);
        popup.SetActive(false);
        UI.SetActive(false);
        ControlHelp.ins.BackStart();        
        // Index 0 is the first of the three instruments in Lv4_NhacCuHong.
        Lv4_NhacCuHong.ins.checkSuccess(0);
    }

    void _waitDoneNhacCuHong()
    {        
        for (int i = 0; i < particleDone.Length; i++)
        {
            particleDone[i].SetActive(true);
        }
    }
}
