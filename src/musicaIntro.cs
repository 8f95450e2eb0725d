/*
 * Plays the assigned music clip once through its audio source at start.
 */
using UnityEngine;

public class musicaIntro : MonoBehaviour {
	
	public AudioClip musica;
	
	void Start () {
		
		audio.PlayOneShot(musica);
	
	}
	
	void Update () {
	
	}
}
