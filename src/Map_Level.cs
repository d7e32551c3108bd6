/*
 * Treats levels 1 to the saved "lv" (default 1) as reached. Start shows their done particles and
 * complete sprites. SetCollider later enables their colliders and shows help for the latest one.
 * Example: lv 3 affects levels 0 to 2 and help[2].
 */
using UnityEngine;

public class Map_Level : MonoBehaviour {

	public GameObject[] level;
	public Sprite[] sp_complete;

	public GameObject[] help;

	public GameObject[] particle_done;

	public static Map_Level ins;

	private int cur_lv;

	void Start()
	{
		ins = this;
		cur_lv = PlayerPrefs.GetInt ("lv",1);
	
		ChoseLevel ();
	}

	void ChoseLevel()
	{
		for(int i = 0; i < cur_lv; i++)
		{
			particle_done[i].SetActive(true);

			level[i].GetComponent<SpriteRenderer>().sprite = sp_complete[i];

		}
	}

	public void SetCollider()
	{
		for(int i = 0; i < cur_lv; i++)
		{
			level[i].GetComponent<BoxCollider2D>().enabled = true;
			level[i].GetComponent<CircleCollider2D>().enabled = true;
		}

		help [cur_lv - 1].SetActive (true);

	}
}
