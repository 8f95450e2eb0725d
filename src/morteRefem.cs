/*
 * Ends the game when the hostage is hit by a "bala" or "bala_shotgun" trigger. It plays the fall
 * animation and switches to the intro camera running the death clip. It then hides the save
 * graphic and shows game over. After 3 seconds "refem" keeps the larger of itself and
 * "provisorio", and the menu loads.
 */
using UnityEngine;
using System.Collections;

public class morteRefem : MonoBehaviour {

	public GameObject save;
	public GameObject gameOver;
	public GameObject cameraMain;
	public GameObject cameraIntro;
	public AnimationClip aniMorte;
		
	void Start(){
		// The game-over graphic stays hidden until a hit.
		gameOver.transform.renderer.enabled = false;
	}	
	
	void OnTriggerEnter(Collider other){
	
		if(other.tag == "bala"){
			
			animation.Play("Going_asleep");
			
			cameraIntro.camera.active = true;
			cameraMain.camera.active = false;
			
			// The clip is registered as "morte" at hit time so it can be played by that name on
			// the next line.
			cameraIntro.animation.AddClip(aniMorte,"morte");
			cameraIntro.animation.Play("morte");
						
			audio.Play();
			save.transform.renderer.enabled = false;
			gameOver.transform.renderer.enabled = true;
			StartCoroutine (fimGame());
		
		}
		
			if(other.tag == "bala_shotgun"){
			
			animation.Play("Going_asleep");
			
			cameraIntro.camera.active = true;
			cameraMain.camera.active = false;
			
			cameraIntro.animation.AddClip(aniMorte,"morte");
			cameraIntro.animation.Play("morte");
						
			audio.Play();
			save.transform.renderer.enabled = false;
			gameOver.transform.renderer.enabled = true;
			StartCoroutine (fimGame());
		
		}

	}

	
	
	IEnumerator fimGame(){

		// Both branches wait 3 seconds and load the menu. A higher "provisorio" is copied back, so
		// 4 against 2 leaves "refem" at 4.
		if(PlayerPrefs.GetInt("provisorio") <= PlayerPrefs.GetInt("refem")){
		yield return new WaitForSeconds(3);
		Application.LoadLevel("menu");
		}
		
		if(PlayerPrefs.GetInt("provisorio") > PlayerPrefs.GetInt("refem")){
			PlayerPrefs.SetInt("refem", PlayerPrefs.GetInt("provisorio"));
			yield return new WaitForSeconds(3);
			Application.LoadLevel("menu");
	
		}
	
	}


}
