/*
 * Starts the static count at 9 and shows it each frame. obr and obr2 are activated once
 * playerfree.On2 is set, count is 0 and MyClock10 has not timed out. If end is set while count is
 * still above 1, obrend appears and MyClock10.Ontime is raised, which ShowObj handles like a
 * timeout.
 */
using UnityEngine;
using UnityEngine.UI; 

public class ShowObj10 : MonoBehaviour
{
    
    public GameObject obr2, obr,obrend;
    public static bool done,end;
    public static int count;
    public Text countText;
     public static bool Ons = false;
    void Start()
    {
        obr2.SetActive(false);
        obr.SetActive(false); 
        obrend.SetActive(false);
        done = false;
        end = false;
        count = 9;
    }

   
    void Update()
    {
        if(count == 0){ count = 0;}
        countText.text = "" + count.ToString()  ;
 Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction);
        
if (playerfree.On2 && count == 0 && !MyClock10.Ontime)
{
    obr.SetActive(true);
    obr2.SetActive(true);

}

if(end && count > 1)
{
obrend.SetActive(true);        
MyClock10.Ontime = true;

}
    }
}
