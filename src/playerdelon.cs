/*
 * Only while changered.safe is true, a Playeris hit decrements the ShowObj12 and ShowObj13 counts
 * and destroys this object.
 */
using UnityEngine;

public class playerdelon : MonoBehaviour
{

    void Start()
    {

    }
    void OnCollisionEnter2D(Collision2D coll)
    {
		if (coll.gameObject.tag == "Playeris" && changered.safe) {

			ShowObj12.count--;
			ShowObj13.count--;
			Destroy (gameObject);
		}
    }

}
