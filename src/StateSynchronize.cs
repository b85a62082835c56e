/*
 * On enable, sets each referenced GameObject's active state to state; on disable, sets it to the
 * opposite. Missing references are looked up by name and cached. Since GameObject.Find skips
 * inactive objects, OnDisable falls back to the Fade registry.
 */
using UnityEngine;

public class StateSynchronize : MonoBehaviour {

	[System.Serializable]
	public class Reffrence{
		public GameObject go;
		public string goName;
	}
	
	public bool state;
	public Reffrence[] reffrence;
	
	void OnEnable(){		
		foreach(Reffrence reff in reffrence){			
			if(!reff.go){
				reff.go = GameObject.Find(reff.goName);
			}			
			if(reff.go){
				reff.go.SetActive(state);
			}			
		}
	}
	
	void OnDisable(){
		foreach(Reffrence reff in reffrence){
			
			if(!reff.go){
				reff.go = GameObject.Find(reff.goName);
			}
			if(reff.go){				
				reff.go.SetActive(!state);
			}else{
				if(Fade.GetFade(reff.goName)){
					reff.go = Fade.GetFade(reff.goName).gameObject;
					reff.go.SetActive(!state);
				}
			}
			
		}
	}		
}
