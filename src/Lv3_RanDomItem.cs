/*
 * Holds a sprite array and an int; Start, Random and Update have no statements, so the component
 * does nothing at runtime.
 */
using UnityEngine;

public class Lv3_RanDomItem : MonoBehaviour
{
    public Sprite[] sp;
    private int s;
    void Start ()
    {

    }

    void Random()
    {

	}
	
	void Update ()
    {
	
	}
}
