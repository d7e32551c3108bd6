/*
 * Holds parallel arrays: item[k] is a scene object, and prefab[k] is the name Lv5_GameManage loads
 * for it.
 */
using UnityEngine;

public class Lv5_GM_Item : MonoBehaviour
{
    public GameObject[] item;
    public string[] prefab;

    public Lv5_GM_Item (GameObject[] myItem, string[] myPrefab)
    {
        item = myItem;
        prefab = myPrefab;
    }
}
