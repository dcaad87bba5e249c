/*
 * While changered.safe is false, a Playeris hit sets end for ShowObj12 and ShowObj13.
 */
using UnityEngine;

public class playerdont1 : MonoBehaviour
{

    void Start()
    {
    }
    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "Playeris" && !changered.safe)
        {    
            ShowObj12.end = true;
            ShowObj13.end = true;
        }
    }

}
