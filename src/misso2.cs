/*
 * Mission-two menu panel, unlocked once the saved "refem" count is at least 1. Start picks the
 * open or blocked look and tags the play button "jogarM" only when unlocked. A raycast click on
 * "jogarM" stores mission 2 and spawns the loader, and "nextM" or "voltar" swap in the
 * mission-three or mission-one panel.
 */
using UnityEngine;

public class misso2 : MonoBehaviour {
	
	public GameObject m2b;
	public GameObject m2o;
	public GameObject play;
	public GameObject m1;
	public GameObject m3;
	public GameObject carregar;
	public AudioClip select;
	
	void Start(){
	
		if(PlayerPrefs.GetInt("refem") < 1){
		
			m2o.transform.renderer.enabled = false;
			m2b.transform.renderer.enabled = true;
			// On a fresh save "refem" reads 0, so the button stays untagged and does nothing when
			// clicked.
			play.tag = "Untagged";
		
		}	
	
		if(PlayerPrefs.GetInt("refem") >= 1){
		
			m2o.transform.renderer.enabled = true;
			m2b.transform.renderer.enabled = false;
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
					
					PlayerPrefs.SetInt("missao", 2);
					Instantiate(carregar, transform.position, transform.rotation);
					Destroy(gameObject);
	
				}

				if(hit.transform.tag == "nextM"){
					
					Instantiate(m3, transform.position, transform.rotation);
					Destroy(gameObject);

				}
				
				if(hit.transform.tag == "voltar"){
					
					Instantiate(m1, transform.position, transform.rotation);
					Destroy(gameObject);

				}						
							
			}
			
		}
		
		
		}
 	
	

}
}
