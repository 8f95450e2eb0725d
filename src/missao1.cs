/*
 * Mission-one menu panel. On a left click it raycasts from the main camera: a "jogarM" hit stores
 * mission 1 and spawns the loading object, and a "nextM" hit spawns the mission-two panel.
 */
using UnityEngine;

public class missao1 : MonoBehaviour {
	
	public GameObject menu;
	public GameObject m2;
	public GameObject carregar;
	public AudioClip select;
	
	void Start(){
	
	}
		
	void Update (){
		
		if(Input.GetMouseButtonDown(0)){
		
		RaycastHit hit = new RaycastHit();
		
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);{
		
		
			if(Physics.Raycast(ray,out hit))
			{
			
				if(hit.transform.tag == "jogarM"){
					
					PlayerPrefs.SetInt("missao", 1);					
					// Each branch spawns its replacement at this panel's pose, then removes this
					// panel.
					Instantiate(carregar, transform.position, transform.rotation);
					Destroy(gameObject);
	
				}

				if(hit.transform.tag == "nextM"){
					
					Instantiate(m2, transform.position, transform.rotation);
					Destroy(gameObject);

				}		
							
			}
			
		}
		
		
		}
 	
	

}
}
