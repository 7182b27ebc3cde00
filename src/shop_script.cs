/*
 * Shows the play button only while the buy button is hidden, and from it loads the map selection
 * scene once a bus index is set.
 */
using UnityEngine;

public class shop_script : MonoBehaviour {

	public GameObject[] player_buses;
    Soundmanager sm;
    GameObject slected_bus;
	public GameObject Buy_btn;
	public static int active_bus; 
    public GameObject ply_btn;

    // Use this for initialization
    void Start () {
        // Minus one means no bus is chosen, so play_btn does nothing until this is set to zero or
        // more.
        active_bus = -1; 

        sm = GameObject.FindGameObjectWithTag("soundManager").GetComponent<Soundmanager>();
    }

    // Update is called once per frame
    void Update () {

		if (Buy_btn.activeInHierarchy) {
			ply_btn.SetActive(false);
		}
		else{
			ply_btn.SetActive (true);
		}

	}

	public void play_btn(){
    if(active_bus >=0){
			if(!Buy_btn.activeInHierarchy) {

				Application.LoadLevel ("select_map");
				sm.ButtonSund ();


			}
		}
	}

}
