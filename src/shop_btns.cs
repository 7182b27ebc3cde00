using UnityEngine;

public class shop_btns : MonoBehaviour {

	public static bool right;

    Soundmanager sound_manager;
	// Use this for initialization
	void Start () {
        sound_manager = GameObject.FindGameObjectWithTag("soundManager").GetComponent<Soundmanager>();
        right = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void left_btn(){
    }
	public void IAP_btn(){
		Application.LoadLevel (12);
        sound_manager.ButtonSund();
    }
}
