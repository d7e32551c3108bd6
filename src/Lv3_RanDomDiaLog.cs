/*
 * Moves this object every frame to a random entry of posDialog. Random.Range(0, 5) gives 0 to 4,
 * so the array needs at least five entries.
 */
using UnityEngine;

public class Lv3_RanDomDiaLog : MonoBehaviour
{
    public Transform[] posDialog;

    private int r;

    void Start ()
    {

    }

    void Update ()
    {
        r = Random.Range(0, 5);
        gameObject.transform.position = posDialog[r].position;
	}
}
