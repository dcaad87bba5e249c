/*
 * Sets On when a Playeris hit arrives while ShowObj7.count is exactly 4. Any other collision sets
 * ShowObj7.end.
 */
using UnityEngine;

public class playerfive : MonoBehaviour
{
	public static bool On = false;
	void Start()
	{
		On = false;
	}
	void OnCollisionEnter2D(Collision2D coll)
	{
		if (coll.gameObject.tag == "Playeris" && ShowObj7.count == 4)
		{
			On = true;
			Debug.Log("This is a Player");
		}
		else
		{
            ShowObj7.end = true;
		}
	}
}
