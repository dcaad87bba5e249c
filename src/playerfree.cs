/*
 * Start clears the static On2, which becomes true when a Playeris hit arrives while
 * ShowObj10.count is exactly 5.
 */
using UnityEngine;

public class playerfree : MonoBehaviour
{

    public static bool On2 = false;
    void Start()
    {
        On2 = false;
    }
    void OnCollisionEnter2D(Collision2D coll)
    {
		if (coll.gameObject.tag == "Playeris" && ShowObj10.count == 5)
        {
            On2 = true;
            Debug.Log("This is a Player");
        }
    }
}
