/*
 * Does the same intro-to-main camera switch as cameraSwitch, but the delay comes from
 * tempoAniIntro instead of a fixed 11 seconds, and there is no trigger handling.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class cameraSwitch3 : MonoBehaviour
{
    public GameObject save;
    public GameObject gameOver;
    public GameObject cameraMain;
    public GameObject cameraIntro;
    /// <summary>
    /// Seconds that animacao waits before it switches to the main camera.
    /// </summary>
    public int tempoAniIntro;

	// Use this for initialization
	void Start ()
    {
        gameOver.transform.renderer.enabled = false;
        cameraMain.camera.active = false;
        cameraIntro.camera.active = true;
        StartCoroutine(animacao());
	}

    public IEnumerator animacao()
    {
        yield return new WaitForSeconds(tempoAniIntro);
        cameraMain.camera.active = true;
        cameraIntro.camera.active = false;
    }

} 
