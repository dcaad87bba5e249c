/*
 * A Playeris hit while ShowObj11.count is 10 or higher sets ShowObj11.end. At a count of 9 or
 * less, the hit has no effect here.
 */
using UnityEngine;

public class playerfreedel2lvl11 : MonoBehaviour
{

    public static bool On2 = false;
    void Start()
    {
        On2 = false;
    }
    void OnCollisionEnter2D(Collision2D coll)
    {
		if (coll.gameObject.tag == "Playeris" && ShowObj11.count >= 10)
        {
            ShowObj11.end = true;
            Debug.Log("This is a Player");
        }
    }
}
