/*
 * While this component is enabled, it keeps a registered Fade visible, using the one whose
 * GameObject is named "Fade_BackGround" when none is assigned, and hides it on disable. With
 * isSortorder set, it puts the Fade's Canvas at sortingOrder and restores the earlier order on
 * disable. Update reruns OnEnable every frame.
 */
using UnityEngine;

public class FadeAttach : MonoBehaviour {
	
	public Fade fade;	
	public int sortingOrder = 1;
	public int lastSortingOrder;
	public bool isSortorder = false;
	

	public  void OnEnable(){
		if(!fade){
			fade = FindFade();
		}		
		
		fade.gameObject.SetActive(true);
		
		if(isSortorder){			
			Canvas tempCanvas = fade.GetComponent<Canvas>();
			// Update calls this every frame, so only an order not yet raised is kept to restore.
			if(tempCanvas.sortingOrder != sortingOrder){
				lastSortingOrder = tempCanvas.sortingOrder;
			}
			tempCanvas.sortingOrder = sortingOrder;
		}
	}	
	
	public  void OnDisable(){
		if(!fade){
			fade = FindFade();
		}
		
		if(fade){
			fade.gameObject.SetActive(false);
		}
		

		if(isSortorder){			
			Canvas tempCanvas = fade.GetComponent<Canvas>();
			tempCanvas.sortingOrder = lastSortingOrder;
		}
	}
	
	void Update(){
		OnEnable();
	}
	
	/// <summary>
	/// Compares the live GameObject name, not the name stored at registration.
	/// </summary>
	Fade FindFade(){
		foreach(Fade.Reffrence reff in Fade.listDataDFade){			
			if(reff.fade.gameObject.name =="Fade_BackGround"){
				return reff.fade;
			}
		}
		return null;
	}
	
	
}
