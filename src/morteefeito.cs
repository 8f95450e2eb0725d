/*
 * Plays the death sound once when spawned, then destroys its object 1.8 seconds later.
 */
using UnityEngine;
using System.Collections;

public class morteefeito : MonoBehaviour {
	
	public AudioClip somMorte;
	
	void Start () {
		
		StartCoroutine (morreu());
	
	
	}
	
	IEnumerator morreu(){
	
		audio.PlayOneShot(somMorte);
		yield return new WaitForSeconds(1.8f);
		Destroy(gameObject);
		
	}
}
