/*
 * Calls Move on the Lv1_NhanVat component of the first object tagged Lv1_NhanVat to enter this
 * trigger; isDone blocks any later contact.
 */
using UnityEngine;

public class Lv1_VaChamNhanVat : MonoBehaviour
{

    bool isDone;
    public Lv1_VaChamNhanVat()
    {
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Lv1_NhanVat" && isDone==false)
        {
            isDone = true;
            col.gameObject.GetComponent<Lv1_NhanVat>().Move();
           
           
        }
    }
}
