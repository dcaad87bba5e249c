/*
 * Start clears the static On, which becomes true when a Playeris hit arrives while ShowObj12.count
 * is exactly 8.
 */
using UnityEngine;

public class playerfree12 : MonoBehaviour
{

    public static bool On = false;
    void Start()
    {
        On = false;
    }
    void OnCollisionEnter2D(Collision2D coll)
    {
		if (coll.gameObject.tag == "Playeris" && ShowObj12.count == 8)
        {
            On = true;
            Debug.Log("This is a Player");
        }
    }
}
