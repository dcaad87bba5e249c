/*
 * A Playeris-tagged collision sets the static end flag for the levels ShowObj7 through ShowObj13.
 * This object is not destroyed, so every later hit sets the flags again.
 */
using UnityEngine;

public class playerdont : MonoBehaviour
{

    void Start()
    {

    }
    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "Playeris")
        {
            ShowObj7.end= true;
            ShowObj8.end = true;
            ShowObj9.end = true;
            ShowObj10.end = true;
            ShowObj11.end = true;
            ShowObj12.end = true;
            ShowObj13.end = true;
        }
    }

}
