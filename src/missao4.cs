/*
 * Mission-four menu panel, unlocked once the saved "refem" count reaches 5. Start picks the open
 * or blocked look and sets the play button's tag. A raycast click on "jogarM" stores mission 4 and
 * spawns the loader, and "voltar" returns to the mission-three panel.
 */
using UnityEngine;

public class missao4 : MonoBehaviour {
	
	public GameObject m4b;
	public GameObject m4o;
	public GameObject play;
	public GameObject m3;
	public GameObject carregar;
	public AudioClip select;
	
	void Start(){
	
		if(PlayerPrefs.GetInt("refem") < 5){
		
			m4o.transform.renderer.enabled = false;
			m4b.transform.renderer.enabled = true;
			// Untagged, the button matches no branch in Update, so a count of 4 leaves it inert.
			play.tag = "Untagged";
		
		}	
	
		if(PlayerPrefs.GetInt("refem") >= 5){
		
			m4o.transform.renderer.enabled = true;
			m4b.transform.renderer.enabled = false;
			play.tag = "jogarM";
			
		}
	}
		
	void Update (){
		
		if(Input.GetMouseButtonDown(0)){
		
		RaycastHit hit = new RaycastHit();
		
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);{
		
		
			if(Physics.Raycast(ray,out hit))
			{
			
				if(hit.transform.tag == "jogarM"){
					
					PlayerPrefs.SetInt("missao", 4);
					Instantiate(carregar, transform.position, transform.rotation);
					Destroy(gameObject);
	
				}

				if(hit.transform.tag == "voltar"){
					
					Instantiate(m3, transform.position, transform.rotation);
					Destroy(gameObject);

				}						
							
			}
			
		}
		
		
		}
 	
	

}
}
