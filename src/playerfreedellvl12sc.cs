/*
 * A Playeris hit while ShowObj12.count is 9 or higher sets ShowObj12.end. At a count of 8 or less,
 * the hit has no effect here.
 */
using UnityEngine;

public class playerfreedellvl12sc : MonoBehaviour
{

    public static bool On2 = false;
    void Start()
    {
        On2 = false;
    }
    void OnCollisionEnter2D(Collision2D coll)
    {
		if (coll.gameObject.tag == "Playeris" && ShowObj12.count >= 9)
        {
            ShowObj12.end = true;
            Debug.Log("This is a Player");
        }
    }
}
