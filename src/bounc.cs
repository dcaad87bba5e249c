/*
 * Estimates this object's velocity each frame as its position change divided by the frame time,
 * and exposes it through Velocity.
 */
using UnityEngine;

public class bounc : MonoBehaviour
{

    Vector3 myLastPosition;
    Vector3 myVelocity;

    void Update()
    {
        myVelocity = (transform.position - myLastPosition) / Time.deltaTime;
        myLastPosition = transform.position;
    }

    public Vector3 Velocity
    {
        get
        {
            return myVelocity;
        }
    }
}
