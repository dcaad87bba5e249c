/*
 * Sets the main camera to a 16:9 aspect and the screen to landscape-left once at start.
 */
using UnityEngine;

public class Screenaspest1 : MonoBehaviour
{
    void Start()
    {
        Camera.main.aspect = 16f/9f;
        Screen.orientation = ScreenOrientation.LandscapeLeft;
    }
    void Update()
    {     
    }
}
