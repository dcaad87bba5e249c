/*
 * A Playeris-tagged collision stops BallControl1, setting moving to false and speed to 0, then
 * destroys this object.
 */
using UnityEngine;

public class playerbluestop : MonoBehaviour
{

    void Start()
    {

    }
    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "Playeris")
        {
            BallControl1.moving = false;
            BallControl1.speed = 0;
			Destroy (gameObject);
        }
    }

}
