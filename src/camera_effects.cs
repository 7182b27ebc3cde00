/*
 * Once the static crack flag is set, fades in a crack sprite and keeps it sized to the screen's
 * world width and placed by the camera.
 */
using UnityEngine;

public class camera_effects : MonoBehaviour {

	public Camera cam;
	public static bool crack;
	float height;
	float width;
	public SpriteRenderer sr;
	float world_screenHeight;
	float world_screenWidth; 
	Color apcor;
	// Use this for initialization
	void Awake(){
		world_screenHeight = cam.orthographicSize * 2f;
		// Orthographic size 5 on a 1920x1080 screen gives a world height of 10 and a width of
		// about 17.8.
		world_screenWidth = world_screenHeight/Screen.height*Screen.width;
		apcor= sr.color;
		apcor.a=0;
		crack=false;
	}
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if (crack) {
			// Alpha rises 0.05 per second, so the crack is fully opaque 20 seconds after it
			// starts.
			apcor.a+=0.05f*Time.deltaTime;
			if(apcor.a>=1){
				apcor.a=1;
			}
			sr.color=apcor;
			height = 2f * cam.orthographicSize;
			this.transform.localScale = new Vector3 (world_screenWidth / sr.sprite.bounds.size.x, world_screenWidth / sr.sprite.bounds.size.x);
			this.transform.position = new Vector3 (cam.transform.position.x - sr.bounds.size.x * 0.5f, cam.transform.position.y-sr.bounds.size.y * 0.5f, this.transform.position.z ); //Set position   
		}
	}
}
