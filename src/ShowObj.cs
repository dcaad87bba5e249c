/*
 * Tracks the persisted point value, shows it in countText, and reacts to the static Ontime flags
 * of MyClock through MyClock13. With point at 1 or more, a raised flag shows gameover and, 4
 * seconds later, the rest, back and text objects. With point at 0, it shows gameover, hides those
 * objects, stores 3 under "point" and loads the menu scene 5 seconds later. A left click on the
 * object named Playermain spawns objectToSpawn at spawnPoint, and the static On flag blocks
 * further spawns until it is cleared.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI; 

public class ShowObj : MonoBehaviour
{
    public Transform objectToSpawn;
    public Transform spawnPoint;
    public GameObject obr, gameover, rest, back, text;
    /// <summary>
    /// ProjectileDragging4 clears this when the mouse button is released, which lets the next click
    /// on Playermain spawn again.
    /// </summary>
    public static bool On;
    /// <summary>
    /// This is static, so other scripts can read and change it. This script never lowers it; it
    /// only clamps it at 0 and reads or writes the stored copy.
    /// </summary>
    public static int point;
    public static float numi = 0;
    public Text countText;

    void Start()
    {
        point = 3;
        // GetInt falls back to 3 when nothing is stored under "point", as on a first run. The
        // 0-point branch below writes 3, so the next load starts there again.
        point = PlayerPrefs.GetInt("point", 3);
        // Static flags keep their values across scene loads, so every clock's Ontime is cleared
        // here before the first Update checks them.
        MyClock.Ontime = MyClock2.Ontime = MyClock3.Ontime = MyClock4.Ontime = MyClock5.Ontime = MyClock6.Ontime = MyClock7.Ontime = false;
        MyClock8.Ontime = MyClock9.Ontime = MyClock10.Ontime = MyClock11.Ontime = MyClock12.Ontime = MyClock13.Ontime = false;

        // The restart controls and obr start hidden. gameover is not touched here, so its starting
        // state comes from the scene.
        rest.SetActive(false);
        back.SetActive(false);
        text.SetActive(false);
        obr.SetActive(false);
        numi = 0;
    }
    /// <summary>
    /// Update starts this every frame while the 0-point condition holds, so many copies wait at
    /// once. The first to finish its 5 seconds loads the scene named menu.
    /// </summary>
    IEnumerator BackToMenu()
    {
        yield return new WaitForSeconds(5);
        Application.LoadLevel("menu");
    }
    /// <summary>
    /// This is also started every frame while a clock's flag is up and point is at least 1. The
    /// objects appear once the first copy has waited 4 seconds.
    /// </summary>
    IEnumerator ShowRestartButtons()
    {
        yield return new WaitForSeconds(4);
        rest.SetActive(true);
        back.SetActive(true);
        text.SetActive(true);
    }
    void Update()
    {
        // After this clamp, any negative value is shown and tested as 0, which selects the menu
        // branch instead of the restart branch.
        if (point <= 0)
        {
            point = 0;
        }
       
        countText.text = "" + point.ToString();
        // Each clock is tested separately with identical actions, so adding a clock needs its own
        // pair of checks here and its flag cleared in Start.
        if (point >= 1 && MyClock.Ontime)
        {
         gameover.SetActive(true);
         StartCoroutine(ShowRestartButtons());
        }
        if (point >= 1 && MyClock2.Ontime)
        {
            gameover.SetActive(true);
            StartCoroutine(ShowRestartButtons());
        }
        if (point >= 1 && MyClock3.Ontime)
        {
            gameover.SetActive(true);
            StartCoroutine(ShowRestartButtons());
        }
        if (point >= 1 && MyClock4.Ontime)
        {
            gameover.SetActive(true);
            StartCoroutine(ShowRestartButtons());
        }
        if (point >= 1 && MyClock5.Ontime)
        {
            gameover.SetActive(true);
            StartCoroutine(ShowRestartButtons());
        }
        if (point >= 1 && MyClock6.Ontime)
        {
            gameover.SetActive(true);
            StartCoroutine(ShowRestartButtons());
        }
        if (point >= 1 && MyClock7.Ontime)
        {
            gameover.SetActive(true);
            StartCoroutine(ShowRestartButtons());
        }
        if (point >= 1 && MyClock8.Ontime)
        {
            gameover.SetActive(true);
            StartCoroutine(ShowRestartButtons());
        }
        if (point >= 1 && MyClock9.Ontime)
        {
            gameover.SetActive(true);
            StartCoroutine(ShowRestartButtons());
        }
        if (point >= 1 && MyClock10.Ontime)
        {
            gameover.SetActive(true);
            StartCoroutine(ShowRestartButtons());
        }
        if (point >= 1 && MyClock10.Ontime)
        {
            gameover.SetActive(true);
            StartCoroutine(ShowRestartButtons());
        }
        if (point >= 1 && MyClock11.Ontime)
        {
            gameover.SetActive(true);
            StartCoroutine(ShowRestartButtons());
        }
        if (point >= 1 && MyClock12.Ontime)
        {
            gameover.SetActive(true);
            StartCoroutine(ShowRestartButtons());
        }
        if (point >= 1 && MyClock13.Ontime)
        {
            gameover.SetActive(true);
            StartCoroutine(ShowRestartButtons());
        }
        // With point at 0, the restart controls are hidden every frame, overriding any
        // ShowRestartButtons already running. 3 is written back so the next Start reads it.
        if (point == 0 && MyClock.Ontime) {
        gameover.SetActive(true);
        rest.SetActive(false);
        back.SetActive(false);
        text.SetActive(false);
        StartCoroutine(BackToMenu());
        PlayerPrefs.SetInt("point", 3); }

        if (point == 0 && MyClock2.Ontime)
        {
            gameover.SetActive(true);
            rest.SetActive(false);
            back.SetActive(false);
            text.SetActive(false);
            StartCoroutine(BackToMenu());
            PlayerPrefs.SetInt("point", 3);
        }
        if (point == 0 && MyClock3.Ontime)
        {
            gameover.SetActive(true);
            rest.SetActive(false);
            back.SetActive(false);
            text.SetActive(false);
            StartCoroutine(BackToMenu());
            PlayerPrefs.SetInt("point", 3);
        }
        if (point == 0 && MyClock4.Ontime)
        {
            gameover.SetActive(true);
            rest.SetActive(false);
            back.SetActive(false);
            text.SetActive(false);
            StartCoroutine(BackToMenu());
            PlayerPrefs.SetInt("point", 3);
        }
        if (point == 0 && MyClock5.Ontime)
        {
            gameover.SetActive(true);
            rest.SetActive(false);
            back.SetActive(false);
            text.SetActive(false);
            StartCoroutine(BackToMenu());
            PlayerPrefs.SetInt("point", 3);
        }
        if (point == 0 && MyClock6.Ontime)
        {
            gameover.SetActive(true);
            rest.SetActive(false);
            back.SetActive(false);
            text.SetActive(false);
            StartCoroutine(BackToMenu());
            PlayerPrefs.SetInt("point", 3);
        }
        if (point == 0 && MyClock7.Ontime)
        {
            gameover.SetActive(true);
            rest.SetActive(false);
            back.SetActive(false);
            text.SetActive(false);
            StartCoroutine(BackToMenu());
            PlayerPrefs.SetInt("point", 3);
        }
        if (point == 0 && MyClock8.Ontime)
        {
            gameover.SetActive(true);
            rest.SetActive(false);
            back.SetActive(false);
            text.SetActive(false);
            StartCoroutine(BackToMenu());
            PlayerPrefs.SetInt("point", 3);
        }
        if (point == 0 && MyClock9.Ontime)
        {
            gameover.SetActive(true);
            rest.SetActive(false);
            back.SetActive(false);
            text.SetActive(false);
            StartCoroutine(BackToMenu());
            PlayerPrefs.SetInt("point", 3);
        }
        if (point == 0 && MyClock10.Ontime)
        {
            gameover.SetActive(true);
            rest.SetActive(false);
            back.SetActive(false);
            text.SetActive(false);
            StartCoroutine(BackToMenu());
            PlayerPrefs.SetInt("point", 3);
        }
        if (point == 0 && MyClock11.Ontime)
        {
            gameover.SetActive(true);
            rest.SetActive(false);
            back.SetActive(false);
            text.SetActive(false);
            StartCoroutine(BackToMenu());
            PlayerPrefs.SetInt("point", 3);
        }
        if (point == 0 && MyClock12.Ontime)
        {
            gameover.SetActive(true);
            rest.SetActive(false);
            back.SetActive(false);
            text.SetActive(false);
            StartCoroutine(BackToMenu());
            PlayerPrefs.SetInt("point", 3);
        }
        if (point == 0 && MyClock13.Ontime)
        {
            gameover.SetActive(true);
            rest.SetActive(false);
            back.SetActive(false);
            text.SetActive(false);
            StartCoroutine(BackToMenu());
            PlayerPrefs.SetInt("point", 3);
        }
      

        // Only the frame of the press is checked. The 2D ray from the pointer must hit the
        // collider of the object named Playermain, and On must be false.
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction);
        if(hit.collider != null && hit.transform.name == "Playermain" && On==false)
        {
            Instantiate(objectToSpawn, spawnPoint.position, Quaternion.identity);
            // Set right after spawning, so further clicks spawn nothing until On is cleared.
            On = true;
        } }
    }
}
