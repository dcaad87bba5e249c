/*
 * A Playeris hit while ShowObj12.count is 7 or lower sets ShowObj12.end. At a count of 8 or more,
 * the hit has no effect here.
 */
using UnityEngine;

public class playerfreedellvl12c : MonoBehaviour
{

    public static bool On = false;
    void Start()
    {
        On = false;
    }
    void OnCollisionEnter2D(Collision2D coll)
    {
		if (coll.gameObject.tag == "Playeris" && ShowObj12.count <= 7)
        {
            ShowObj12.end = true;
            Debug.Log("This is a Player");
        }
    }
}
