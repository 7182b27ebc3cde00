/*
 * Tracks road chunks through static fields shared with EnvironmentGenerate as ground tiles leave a
 * trigger: it signals the generator near a chunk's middle and hands the chunk back to the
 * generator's finished list after six tiles. It also hides AI vehicles leaving the trigger, counts
 * them per run and in total, and earns achievements from those counts.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class environmentloop : MonoBehaviour {
	public static GameObject evnobj;
	public static GameObject fstobj;
	public static GameObject prt_obj;
	public static int count;

	public static bool once;
	public static bool parent_gameobj=false;
	public EnvironmentGenerate eg;
	bool setonce;

	public int VehicleOvertook;
	public float vehicles;
	// Use this for initialization
	void Awake () {

	}
	void Start () {
		setonce=false;
		VehicleOvertook = 0;
		vehicles = ObscuredPrefs.GetFloat ("CountVehicle");
	}
	
	// Update is called once per frame
	void Update () {
		// These achievement calls repeat every frame while a count stays at or above its
		// threshold.
		if (VehicleOvertook >= 200) {
						Achievement_manager.Instance.EarnedAcheivments ("Vehicles1");
				}
		if (VehicleOvertook >= 250) {
			if(Application.loadedLevelName == "night_car"){
						Achievement_manager.Instance.EarnedAcheivments ("Vehicles3");
			}
				}
		if (vehicles >= 100) {
						Achievement_manager.Instance.EarnedAcheivments ("Vehicles");
				}
		if (vehicles >= 500) {
			Achievement_manager.Instance.EarnedAcheivments ("Vehicles2");
		}
		// parent_gameobj is set by the count check below, so the chunk is hidden, pooled and
		// tracking reset one frame after count reaches 6.
		if (parent_gameobj) {
			once=false;
			count=0;
			prt_obj.gameObject.SetActive(false);
			eg.fineshedprefab.Add(prt_obj);
			setonce=false;
			parent_gameobj=false;
		}
		if(prt_obj!=null){
			// For a chunk with 12 children, middle is raised once when count reaches 4.
			if(count>=((prt_obj.transform.childCount/2)-2)&&count<prt_obj.transform.childCount&&!once){
				
				EnvironmentGenerate.middle=true;
				once=true;
			}						
		}
		if(count>=6){
			parent_gameobj=true;
		}
	}
	void OnTriggerEnter(Collider other){
		if (other.collider.gameObject.tag == "groundcollision") {
						fstobj = other.collider.gameObject.transform.parent.parent.gameObject;
				}


			

	}
	void OnTriggerExit(Collider other){
		
		if (other.collider.gameObject.tag == "groundcollision") {
						evnobj = other.collider.gameObject.transform.parent.parent.gameObject;
						EnvironmentGenerate.lst=true;
						if (other.transform.root.name=="EnvironmentGenerator") {
							// Only the first tile after a reset records its chunk, three levels
							// above the collider.
							if(!setonce){
								prt_obj=other.collider.gameObject.transform.parent.parent.parent.gameObject;
								setonce=true;
							}
								if (count <= 6) {
										count++;
								}
						}
				}
				else if (other.collider.gameObject.transform.parent.parent.tag == "AI") {
			other.collider.gameObject.transform.parent.parent.gameObject.SetActive(false);
			other.collider.gameObject.transform.parent.parent.GetComponent<sideways_lerp>().lerp=false;
			VehicleOvertook ++;
			vehicles ++;
			ObscuredPrefs.SetFloat("CountVehicle",vehicles);
			ObscuredPrefs.Save();
				} else {

				}

	}
}
