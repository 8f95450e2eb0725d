/*
 * Hostage pickup for a seven-hostage level. Start saves the prior best as "provisorio" and zeroes
 * "refem" after 2 seconds. Each touch by the player adds one to "refem" and destroys this pickup.
 */
using UnityEngine;
using System.Collections;

public class passarFase4 : MonoBehaviour {
	
	public int refens;
	public GameObject mulher;
	
public AudioClip thanks;
	
	void Start(){

		PlayerPrefs.SetInt("provisorio", PlayerPrefs.GetInt("refem"));
		StartCoroutine (zerar());
	
	}
	
	void OnTriggerEnter(Collider other){
		
		if(other.tag == "Player"){
		
			if(PlayerPrefs.GetInt("refem") < 7){
				
				refens = PlayerPrefs.GetInt("refem");
				refens++;
				mulher.animation.Play("came_up");
				AudioSource.PlayClipAtPoint(thanks, transform.position);
				PlayerPrefs.SetInt("refem", refens);
				Destroy(gameObject);
			}
			
			// Destroy takes effect only later, so this check still runs in the same call. A count
			// of 6 becomes 7, and the larger of "refem" and "provisorio" is kept before "fimgame"
			// loads.
			if(PlayerPrefs.GetInt("refem") == 7){
				
			if(PlayerPrefs.GetInt("provisorio") <= PlayerPrefs.GetInt("refem"))
				Application.LoadLevel("fimgame");
				
			if(PlayerPrefs.GetInt("provisorio") > PlayerPrefs.GetInt("refem")){
				PlayerPrefs.SetInt("refem", PlayerPrefs.GetInt("provisorio"));
				Application.LoadLevel("fimgame");
	
				}
			}
		
		}
	
	}
	
	IEnumerator zerar(){
	
		yield return new WaitForSeconds(2);
		PlayerPrefs.SetInt("refem",0);
}

}
