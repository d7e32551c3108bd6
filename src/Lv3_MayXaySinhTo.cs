/*
 * Puts this instance in the static ins and sets k to 0 at Start; GetPosIcon and Update have no
 * statements.
 */
using UnityEngine;

public class Lv3_MayXaySinhTo : MonoBehaviour
{
    public static Lv3_MayXaySinhTo ins;
    private int k;
    void Start()
    {
        ins = this;
        k = 0;
    }

    public void GetPosIcon()
    {

    }

    void Update()
    {

    }
}
