/*
 * A Playeris-tagged collision decrements the static count of every level from ShowObj1 to
 * ShowObj13, then destroys this object. For example, ShowObj6.count goes from 6 to 5.
 */
using UnityEngine;

public class playerdel : MonoBehaviour
{

    void Start()
    {

    }
    void OnCollisionEnter2D(Collision2D coll)
    {
		if (coll.gameObject.tag == "Playeris") {

			ShowObj1.count--;
			ShowObj2.count--;
			ShowObj3.count--;
			ShowObj4.count--;
			ShowObj5.count--;
			ShowObj6.count--;
			ShowObj7.count--;
			ShowObj8.count--;
			ShowObj9.count--;
			ShowObj10.count--;
			ShowObj11.count--;
			ShowObj12.count--;
			ShowObj13.count--;
			Destroy (gameObject);
			
		}
    }
 
}
