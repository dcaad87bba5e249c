/*
 * While the left mouse button is held, this object is destroyed if a 2D ray cast from the cursor
 * hits a Playeris-tagged collider.
 */
using UnityEngine;

public class playerdel1 : MonoBehaviour
{

    void Start()
    {

    }
	void Update()


	{

		if (Input.GetMouseButton (0)) {
			Ray click = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit2D hit = Physics2D.Raycast (click.origin, click.direction);
			if (hit.collider != null && hit.transform.tag == "Playeris") {
				Destroy (gameObject);
			}
		}

	}

}
