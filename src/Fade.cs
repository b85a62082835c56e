/*
 * Keeps a static registry of Fade objects that survive scene loads, each paired with its
 * GameObject name at registration, so other scripts can find one by name. Start creates the list
 * if needed, adds this Fade once, then hides it; OnDestroy removes its entry.
 */
using UnityEngine;
using System.Collections.Generic;

public class Fade : MonoBehaviour {

	public class Reffrence{
		public Fade fade;
		public string goNameFade;
		
		public Reffrence(Fade fade,string goNameFade){
			this.fade = fade;
			this.goNameFade = goNameFade;
		}
	}
	
	void Awake(){
		DontDestroyOnLoad(this);
	}
	
	
	public static List<Reffrence> listDataDFade = null;	

	void Start(){
		if(listDataDFade==null){
			listDataDFade = new List<Reffrence>();
		}
		if(!ContainsFade(this)){			
			listDataDFade.Add(new Reffrence(this,gameObject.name));
		}
		// Starts hidden; scripts such as FadeAttach turn it on later.
		gameObject.SetActive(false);
	}
	
	void OnDestroy(){		
		if(ContainsFade(this)){
			for(int i =0;i<listDataDFade.Count;i++){
				if(listDataDFade[i].fade==this){
					listDataDFade.Remove(listDataDFade[i]);
					break;
				}
			}
		}
	}
	
	bool ContainsFade(Fade fade){
		foreach(Reffrence reff in listDataDFade){
			if(reff.fade==fade){
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Returns the first match, or null when no name matches.
	/// </summary>
	public static Fade GetFade(string goName){
		foreach(Reffrence reff in listDataDFade){
			if(reff.goNameFade == goName){
				return reff.fade;
			}
		}
		return null;
	}
	
}
