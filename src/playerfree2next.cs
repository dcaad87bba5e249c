/*
 * Start clears the static On, which becomes true when a Playeris hit arrives while ShowObj11.count
 * is exactly 7.
 */
using UnityEngine;

public class playerfree2next : MonoBehaviour
{

    public static bool On = false;
    void Start()
    {
        On = false;
    }
    void OnCollisionEnter2D(Collision2D coll)
    {
		if (coll.gameObject.tag == "Playeris" && ShowObj11.count == 7)
        {
            On = true;
            Debug.Log("This is a Player");
        }
    }
}
