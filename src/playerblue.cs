/*
 * A Playeris-tagged collision starts BallControl1 moving at speed 8 and destroys this object.
 */
using UnityEngine;

public class playerblue : MonoBehaviour
{

    void Start()
    {

    }
    void OnCollisionEnter2D(Collision2D coll)
    {
		if (coll.gameObject.tag == "Playeris") {
			BallControl1.moving = true;
			BallControl1.speed = 8;
			Destroy (gameObject);
		}
    }

}
