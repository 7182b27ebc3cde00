/*
 * Plays the bus close sound and sets textmesh_enable.timebool when a collider whose parent is
 * tagged Player enters the trigger; Awake caches the tagged Soundmanager.
 */
using UnityEngine;

public class bouns_script : MonoBehaviour {

	// Use this for initialization
	text_animation tx_a;
	Soundmanager So_m;
	void Awake () {
	So_m=GameObject.FindGameObjectWithTag("soundManager").GetComponent<Soundmanager>();
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider other){
		// Clears the static text_animation.txt_once so its text animation runs only once.
		if (other.gameObject.transform.parent.tag=="Player") {
			textmesh_enable.timebool=true;
			So_m.BusCloseSound();
				if(text_animation.txt_once){
					text_animation.txt_once=false;
				}
		}
	}
}
