/*
 * Sets On2 when a Playeris hit arrives while ShowObj7.count is exactly 5. Any other collision,
 * including one with another tag, sets ShowObj7.end.
 */
using UnityEngine;

public class playerfour : MonoBehaviour
{
    public static bool On2 = false;
    void Start()
    {
        On2 = false;
    }
    void OnCollisionEnter2D(Collision2D coll)
    {
		if (coll.gameObject.tag == "Playeris" && ShowObj7.count == 5)
        {
            On2 = true;
            Debug.Log("This is a Player");
        }
		else
		{
			ShowObj7.end = true;
		}
    }
}
