/*
 * Start clears the static On, which becomes true when a Playeris hit arrives while ShowObj12.count
 * is exactly 2.
 */
using UnityEngine;

public class playerfree12e1 : MonoBehaviour
{

    public static bool On = false;
    void Start()
    {
        On = false;
    }
    void OnCollisionEnter2D(Collision2D coll)
    {
		if (coll.gameObject.tag == "Playeris" && ShowObj12.count == 2)
        {
            On = true;
            Debug.Log("This is a Player");
        }
    }
}
