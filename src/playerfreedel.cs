/*
 * A Playeris hit while ShowObj10.count is 4 or lower sets ShowObj10.end. At a count of 5 or more,
 * the hit has no effect here.
 */
using UnityEngine;

public class playerfreedel : MonoBehaviour
{

    public static bool On2 = false;
    void Start()
    {
        On2 = false;
    }
    void OnCollisionEnter2D(Collision2D coll)
    {
		if (coll.gameObject.tag == "Playeris" && ShowObj10.count <= 4)
        {   
            ShowObj10.end = true;
            Debug.Log("This is a Player");
        }
    }
}
