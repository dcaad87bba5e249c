/*
 * A Playeris hit once ShowObj6.count is exactly 0 sets ShowObj6.end, which makes ShowObj6 show
 * obrend.
 */
using UnityEngine;

public class playerother : MonoBehaviour
{

    void Start()
    {

    }
    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "Playeris" && ShowObj6.count == 0)
        {
            ShowObj6.end = true;
            Debug.Log("This is a Player");
        }
    }
}
