/*
 * Counts down from the inspector Minutes and Seconds in the attached Text as M:SS. When it reaches
 * zero it shows obr, raises the static Ontime flag checked by ShowObj and ShowObj6, and loads then
 * starts an interstitial ad. While ShowObj6.count is 0, the time is put back to 100 seconds every
 * frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI; // Required for the Text object

public class MyClock6 : MonoBehaviour
{
  public int Minutes;
  public int Seconds;
  public GameObject obr;
    Text m_text;
    float m_leftTime;
     public static bool Ontime = false;
    bool funguje;
    void Start ()
    {
        Ontime = false;

        obr.SetActive(false);
        funguje = false;
    }
     void Awake()
    {
        // Load Text Component
        m_text = GetComponent<Text>();
        // GetComponent needs a Text on the same GameObject, because Update writes to m_text
        // without checking it.
        m_leftTime = GetInitialTime();

    }
     IEnumerator StartAd()
    {
        yield return new WaitForSeconds(0);
        funguje = true;
        GoogleMobileAd.StartInterstitialAd();
    }
    // Update is called once per frame
    void Update()
    {
        if (m_leftTime > 0)
        {
            m_leftTime -= Time.deltaTime;
            Minutes = GetLeftMinutes();
            Seconds = GetLeftSeconds();

            if (m_leftTime > 0)
                m_text.text = ""+Minutes+":"+Seconds.ToString("00");
            else
            {
                // Reached on the frame the time drops to zero or below. On later frames the outer
                // check fails and Update does nothing, unless the count reset below has restored
                // the time.
                m_text.text = "0:00";
                GoogleMobileAd.LoadInterstitialAd();
                obr.SetActive(true);
                StartCoroutine(StartAd());
                Ontime = true;
                funguje = true;
            }
            if(ShowObj6.count == 0)
            {
                m_leftTime = 100;
            }
            if (Ontime && !funguje)
            {
                funguje = true;
                GoogleMobileAd.LoadInterstitialAd();
                StartCoroutine(StartAd());
            }
        }
    }

    float GetInitialTime()
    {
        return Minutes * 60 + Seconds;
    }

    int GetLeftMinutes()
    {
        return Mathf.FloorToInt(m_leftTime / 60);
    }

    int GetLeftSeconds()
    {
        return Mathf.FloorToInt(m_leftTime % 60);
    }
}
