/*
 * Starts the static count at 7 and shows it each frame. obr and obr2 appear once count is 0 while
 * MyClock4.Ontime is false.
 */
using UnityEngine;
using UnityEngine.UI; 

public class ShowObj4 : MonoBehaviour
{
    public GameObject obr2, obr;
    public static int count;
    public Text countText;
     public static bool Ons = false;
    void Start()
    {
        obr2.SetActive(false);
        obr.SetActive(false);
        count = 7;
    }

    void Update()
    {
        countText.text = "" + count.ToString()  ;
if ( count == 0 && !MyClock4.Ontime)
{
    obr.SetActive(true);
    obr2.SetActive(true);
}
    }
}
