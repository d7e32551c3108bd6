/*
 * Turns a screw while an object tagged "Lv4_tuavit" overlaps. time grows by 0.02 per stay
 * callback. Past 1.5 the screw moves to pos[0], and past 2.5 to pos[1]. After half a second
 * Lv4_TuaVit.ins receives stt. Entering starts the tool animation and looping sound, and leaving
 * stops them.
 */
using UnityEngine;

public class Lv4_VaChamTuaVit : MonoBehaviour
{	
	public GameObject particle;
	public int stt;
	private float time;
	bool isDone;

	/// <summary>
	/// Local positions used for the two screw moves.
	/// </summary>
	private Vector3[] pos = new Vector3[]

	{   
		new Vector3 (-1.58f, 0.331f, 0),
		new Vector3 (-1.475f, 0.405f, 0)
	};


	void OnTriggerEnter2D(Collider2D col)
	{
        if (col.gameObject.tag == "Lv4_tuavit" && !isDone)
		{        
			col.gameObject.GetComponent<Animator>().enabled = true;

            AudioManager.ins.PlaySingleLoop("effect", 5);
        }
	}

    void OnTriggerStay2D(Collider2D col)
	{
		if(col.gameObject.tag == "Lv4_tuavit" && !isDone)
        {
			// Counts callbacks rather than seconds, so about 76 calls pass 1.5 and about 126 pass
			// 2.5.
			time += 0.02f;
			// This check runs first, so the final callback sets isDone and skips the pos[0] move
			// below.
			if(time > 2.5f && !isDone)
			{
                iTween.MoveTo(gameObject, iTween.Hash("position", pos[1], "time", 0.5f, "easetype", iTween.EaseType.linear, "islocal", true));                
                isDone = true;
                col.gameObject.GetComponent<Animator>().enabled = false;
                Invoke("_Done", 0.5f);
            }
            // Runs on every callback between 1.5 and 2.5, restarting the move to pos[0] each time.
            if (time > 1.5f && !isDone)
            {
                iTween.MoveTo(gameObject, iTween.Hash("position", pos[0], "time", 0.5f, "easetype", iTween.EaseType.linear, "islocal", true));
            }           
        }
	}

    void _Done()
    {
        AudioManager.ins.PlayMusic("done", 0);
        particle.SetActive(true);
        this.gameObject.GetComponent<Animation>().Play();
        Lv4_TuaVit.ins.checkSuccess(stt);      
    }

	void OnTriggerExit2D(Collider2D other)
	{
		if(other.gameObject.tag == "Lv4_tuavit")
		{
			// time is not reset here, so progress carries over when the tool comes back.
			other.gameObject.GetComponent<Animator>().enabled = false;
            AudioManager.ins.StopSingle("effect", 5);
        }
	}
}
