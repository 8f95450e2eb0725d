/*
 * Starts the scene on the intro camera and switches to the main camera after 11 seconds. When an
 * object tagged "bala" enters this trigger, it plays the game-over view on the intro camera, then
 * loads the menu scene 3 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class cameraSwitch : MonoBehaviour
{
    public GameObject save;
    public GameObject gameOver;
    public GameObject cameraMain;
    public GameObject cameraIntro;

	// Use this for initialization
	void Start ()
    {
        // The game-over object stays hidden until a "bala" hit turns it on.
        gameOver.transform.renderer.enabled = false;
        cameraMain.camera.active = false;
        cameraIntro.camera.active = true;
        StartCoroutine(animacao());
	}

    public IEnumerator animacao()
    {
        yield return new WaitForSeconds(11);
        cameraMain.camera.active = true;
        cameraIntro.camera.active = false;
    }

    public void OnTriggerEnter (Collider other)
    {
        if(other.tag == "bala")
        {
            animation.Play("Going_asleep");
            cameraIntro.camera.active = true;
            cameraMain.camera.active = false;
            cameraIntro.animation.Play("gameOver1");
            audio.Play();
            save.transform.renderer.enabled = false;
            gameOver.transform.renderer.enabled = true;
            // Each further "bala" entry starts another 3-second timer before the menu loads.
            StartCoroutine(fimGame());
        }
    }

    public IEnumerator fimGame()
    {
        yield return new WaitForSeconds(3);
        Application.LoadLevel("menu");
    }

} 
