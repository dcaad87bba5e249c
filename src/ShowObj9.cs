/*
 * Shows the shared count, which starts at 8, in countText every frame and reveals objects from
 * static state that collision scripts set. When count reaches 0 before MyClock9.Ontime is set, obr
 * and obr2 appear. When end is set while count is above 1, obrend appears and Ontime is set.
 */
using UnityEngine;  
using UnityEngine.UI;
  
public class ShowObj9 : MonoBehaviour {  
    public GameObject obr2; 
    public GameObject obr;
    public GameObject obrend;
    public Text countText;
    public static bool done;
    public static bool end;
    public static int count;
   
	
	public static bool Ons = false;
	
    void Start () {
        obr2.SetActive(false);    
        obr.SetActive(false);
        obrend.SetActive(false);
        done = false;
        end = false;
        count = 8;

    } 
	void Update ()
	{
        if (count == 0)
        {
            count = 0;
        }

        countText.text= "" + count.ToString();

        Ray click = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit2D hit = Physics2D.Raycast(click.origin, click.direction);

	  if ( count == 0 && !MyClock9.Ontime)
		{
			obr.SetActive(true);
            obr2.SetActive(true);
		}

        if (end && count > 1)
        {
            obrend.SetActive(true);
            MyClock9.Ontime = true;
        }
        
    }

}
