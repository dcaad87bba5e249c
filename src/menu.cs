using UnityEngine;
using UnityEngine.UI;

public class menu : MonoBehaviour
{
    public Button Show;
  
	void Start () {



    }
	
	// Update is called once per frame
	void Update () {

    }

    public void Shows()
    {
        Application.LoadLevel("hra");
    }
}
