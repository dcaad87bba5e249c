/*
 * Counts down from the Minutes and Seconds set in the inspector and shows the time as "M:SS" in
 * the Text on the same object. At zero it shows obr, then loads and starts an interstitial ad.
 * Awake sets the time, Start hides obr and clears the flags, and Update ticks once per frame. The
 * clock is reset to 100 seconds while ShowObj13.count is zero or ShowObj13.end is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MyClock13 : MonoBehaviour
{
    public int Minutes = 0;
    public int Seconds = 0;
    public GameObject obr;

    public static bool Ontime = false;

    private Text m_text;

    private float m_leftTime;
    private bool funguje=false;

    // Инициализация
    void Start()
    {
        Ontime = false;
        obr.SetActive(false);
        funguje = false;
    }

    void Awake()
    {
        m_text = GetComponent<Text>();
        m_leftTime = GetInitialTime();

    }

    IEnumerator StartAd()
    {
            // Waiting zero seconds still moves the ad start to a later frame than the load call
            // made in Update.
            yield return new WaitForSeconds(0);
        
            funguje = true;
            GoogleMobileAd.StartInterstitialAd();

    }
    void Update()
    {
        if (m_leftTime > 0)
        {
            
            m_leftTime -= Time.deltaTime;
            
            // Update overwrites the inspector fields with the remaining time. They only set the
            // start time because Awake reads them first.
            Minutes = GetLeftMinutes();
            Seconds = GetLeftSeconds();

            if(m_leftTime > 0)
                m_text.text = ""+Minutes+":"+Seconds.ToString("00");
            else
            {
                m_text.text ="0:00";
                GoogleMobileAd.LoadInterstitialAd();
                obr.SetActive(true);
                StartCoroutine(StartAd());
                
                Ontime = true;
                funguje = true;
            }

            if (ShowObj13.count == 0)
            {
              m_leftTime = 100;
            }
            // This reset also runs after the clock reaches zero, which restarts it at 100 seconds.
            if (ShowObj13.end)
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
        return Minutes * 60f + Seconds;
    }

    int GetLeftMinutes()
    {
        return Mathf.FloorToInt(m_leftTime / 60f);
    }

    int GetLeftSeconds()
    {
        // For example, 75.4 seconds left gives 15 here and 1 from GetLeftMinutes, shown as "1:15".
        return Mathf.FloorToInt(m_leftTime % 60f);
    }
}
