/*
 * Plays the assigned level music clip once through its audio source at start.
 */
using UnityEngine;

public class musicafase : MonoBehaviour {
	
	public AudioClip musica;
	
	void Start () {
		
		audio.PlayOneShot(musica);
	
	}
	
	void Update () {
	
	}
}
