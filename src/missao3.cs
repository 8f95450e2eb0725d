/*
 * Mission-three menu panel, unlocked by the saved "refem" count. Start shows the open or blocked
 * look and tags the play button "jogarM" only when the count is 3 or more. Clicks raycast from the
 * main camera: "jogarM" stores mission 3 and spawns the loader, and "nextM" or "voltar" swap in
 * the adjacent panel.
 */
using UnityEngine;

public class missao3 : MonoBehaviour {
	
	public GameObject m3b;
	public GameObject m3o;
	public GameObject play;
	public GameObject m2;
	public GameObject m4;
	public GameObject carregar;
	public AudioClip select;
	
	void Start(){
	
		if(PlayerPrefs.GetInt("refem") < 3){
		
			m3o.transform.renderer.enabled = false;
			m3b.transform.renderer.enabled = true;
			// With the tag cleared, a click on the play button matches no branch in Update, so a
			// count of 2 leaves it inert.
			play.tag = "Untagged";
		
		}	
	
		if(PlayerPrefs.GetInt("refem") >= 3){
		
			m3o.transform.renderer.enabled = true;
			m3b.transform.renderer.enabled = false;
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
					
					PlayerPrefs.SetInt("missao", 3);					
					Instantiate(carregar, transform.position, transform.rotation);
					Destroy(gameObject);
	
				}

				if(hit.transform.tag == "nextM"){
					
					Instantiate(m4, transform.position, transform.rotation);
					Destroy(gameObject);

				}
				
				if(hit.transform.tag == "voltar"){
					
					Instantiate(m2, transform.position, transform.rotation);
					Destroy(gameObject);

				}						
							
			}
			
		}
		
		
		}
 	
	

}
}
