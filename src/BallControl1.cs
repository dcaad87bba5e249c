using UnityEngine;

public class BallControl1 : MonoBehaviour
{
    public static bool moving = false;
    public static float speed = 0;

    // Update is called once per frame
    void Update()
    {
        if (moving)
        {
            transform.position += new Vector3(speed * Time.deltaTime, 0, 0);
        }
    }
}
