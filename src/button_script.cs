using UnityEngine;

public class button_script : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)&&guiTexture.HitTest(Input.mousePosition))
		{
			
			Debug.Log("btn-pressed");
		}
	}
}
