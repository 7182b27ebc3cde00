using UnityEngine;
using UnityEngine.EventSystems;

public class time : MonoBehaviour {
	System.DateTime dt;
	EventSystem es;
	public GameObject aceel;
	BaseEventData be;
	
	
	void Awake () {
	
	
	
	}
	// Use this for initialization
	void Start () {
		// Splits by local hour: 18 and later versus 17 and earlier, so every hour falls in one
		// branch. Neither branch does anything.
		if (System.DateTime.Now.Hour >= 18) {
			
			
			
		}
		else if(System.DateTime.Now.Hour <= 17){
			
			
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
		
	
		
		
		
	}





	
	
}
