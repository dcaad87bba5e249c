/*
 * Switches this object between two states every 2 seconds in an endless coroutine that Awake
 * starts. In the black phase safe is false and playerdont1 is enabled. In the white phase safe is
 * true and playerdelon is enabled. Those two scripts read the static safe flag when a collision
 * happens.
 */
using UnityEngine;
using System.Collections;


public class changered : MonoBehaviour
{

    public static bool safe = false;

    playerdelon Scripted1;
    playerdont1 Scripted2;

    void Awake()
    {
        StartCoroutine("SetGuard");
        safe = false;
    }


    void Update()
    {

    }

    IEnumerator SetGuard()
    {

        while (true)
        {
            yield return new WaitForSeconds(2.0f);

            safe = false;
            GetComponent<playerdelon>().enabled = false;
            GetComponent<playerdont1>().enabled = true;
            GetComponent<SpriteRenderer>().color = Color.black;
            yield return new WaitForSeconds(2.0f);

            safe = true;
            GetComponent<playerdelon>().enabled = true;
            GetComponent<playerdont1>().enabled = false;
            GetComponent<SpriteRenderer>().color = Color.white;
        }
    }
}
