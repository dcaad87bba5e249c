using UnityEngine;

public class bounc : MonoBehaviour
{

    Vector3 myLastPosition;

    void Update()
    {
        myLastPosition = transform.position;
    }

    public Vector3 Velocity
    {
        get
        {
            return (transform.position - myLastPosition) / Time.deltaTime;
        }
    }
}
