/*
 * Lets the player pick a mode or go back: mode buttons store 1 or 2 under the "Mode" PlayerPrefs
 * key, then every button plays a click, shows loading and starts a 1.5 second coroutine. While
 * check is true, Update fills the loader slider. Each coroutine hides msp and mss, shows its own
 * pair of objects, hides loading, clears check and resets the slider to 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ModeSelection : MonoBehaviour
{

    public GameObject vsp;
    public GameObject vss;
    public GameObject lspt;
    public GameObject lsst;
    public GameObject lsps;
    public GameObject lsss;
    public GameObject msp;
    public GameObject mss;

    public GameObject loading;
    public Slider loader;
    /// <summary>
    /// While true, Update adds 1 to loader each frame, and the Slider clamps the value to its max,
    /// so how fast it fills depends on frame rate.
    /// </summary>
    public bool check=false;

    public AudioClip click;

    private void Update()
    {
        if (check)
        {
            loader.value += 1;
        }
    }

    void playClickSound()
    {
        // Needs an AudioSource on this same GameObject.
        this.gameObject.GetComponent<AudioSource>().PlayOneShot(click);
    }

    public void modetime()
    {
        playClickSound();
        PlayerPrefs.SetInt("Mode", 1);
        loading.SetActive(true);
        check = true;
        StartCoroutine(waitfortime());
    }

    IEnumerator waitfortime()
    {
        yield return new WaitForSeconds(1.5f);
        msp.SetActive(false);
        mss.SetActive(false);
        lspt.SetActive(true);
        lsst.SetActive(true);
        loading.SetActive(false);
        check = false;
        loader.value = 0;
    }

    public void modeScore()
    {
        playClickSound();
        PlayerPrefs.SetInt("Mode", 2);
        loading.SetActive(true);
        check = true;
        StartCoroutine(waitforScore());
    }
    
    IEnumerator waitforScore()
    {
        yield return new WaitForSeconds(1.5f);
        msp.SetActive(false);
        mss.SetActive(false);
        lsps.SetActive(true);
        lsss.SetActive(true);
        loading.SetActive(false);
        check = false;
        loader.value = 0;
    }

    /// <summary>
    /// Unlike the mode buttons, leaves the stored Mode value unchanged.
    /// </summary>
    public void Back()
    {
        playClickSound();
        loading.SetActive(true);
        check = true;
        StartCoroutine(waitforBack());
    }

    IEnumerator waitforBack()
    {
        yield return new WaitForSeconds(1.5f);
        msp.SetActive(false);
        mss.SetActive(false);
        vsp.SetActive(true);
        vss.SetActive(true);
        loading.SetActive(false);
        check = false;
        loader.value = 0;
    }
}
