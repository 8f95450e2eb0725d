/*
 * Level exit. Start moves "refem" into "provisorio" and clears it. When the player enters the
 * trigger, "refem" becomes at least 1, the larger of "refem" and "provisorio" is kept, and
 * "fimgame" loads.
 */
using UnityEngine;

public class passarFase : MonoBehaviour {
	
	void Start(){
	
		PlayerPrefs.SetInt("provisorio", PlayerPrefs.GetInt("refem"));
		PlayerPrefs.SetInt("refem",0);
	
	}
	
	void OnTriggerEnter(Collider other){
		
		if(other.tag == "Player"){
			
			if(PlayerPrefs.GetInt("refem") < 1)
				PlayerPrefs.SetInt("refem",1);
				
			if(PlayerPrefs.GetInt("refem") >= 1){
			
			if(PlayerPrefs.GetInt("provisorio") <= PlayerPrefs.GetInt("refem"))
				Application.LoadLevel("fimgame");
				
			if(PlayerPrefs.GetInt("provisorio") > PlayerPrefs.GetInt("refem")){
				PlayerPrefs.SetInt("refem", PlayerPrefs.GetInt("provisorio"));
				Application.LoadLevel("fimgame");
	
				}
			}
		
		}
	
	}

}
