using UnityEngine;

public class NewAIGenerator : MonoBehaviour {

	//the four lanes
	public static float[] xpos = new float[] { -6f, -2f, 2f, 6f };
	//set when the bus hits a vehicle head-on
	public static bool timebool;

	public GameObject[] vehicles;
	public activate_player ap;
	public float ahead = 150f;
	public float gap = 40f;
	public float waittime = 1f;
	float time;

	void Start () {
		timebool = false;
		for (int i = 0; i < vehicles.Length; i++) {
			Place (vehicles [i]);
		}
	}

	// Update is called once per frame
	void Update () {
		//overtaken: environmentloop hides the vehicle
		for (int i = 0; i < vehicles.Length; i++) {
			if (!vehicles [i].activeSelf) {
				Place (vehicles [i]);
				vehicles [i].SetActive (true);
			}
		}
		//hit: playercontroller hides the collider the bus hit, two levels under the vehicle
		if (timebool) {
			time += Time.deltaTime;
			if (time > waittime) {
				for (int i = 0; i < vehicles.Length; i++) {
					Transform root = vehicles [i].transform;
					for (int j = 0; j < root.childCount; j++) {
						for (int k = 0; k < root.GetChild (j).childCount; k++) {
							GameObject hitcollider = root.GetChild (j).GetChild (k).gameObject;
							if (!hitcollider.activeSelf) {
								hitcollider.SetActive (true);
								Place (vehicles [i]);
							}
						}
					}
				}
				time = 0f;
				timebool = false;
			}
		}
	}

	//ahead of the bus in a lane, behind the farthest vehicle
	void Place (GameObject vehicle) {
		float z = ap.player.transform.position.z + ahead;
		for (int i = 0; i < vehicles.Length; i++) {
			if (vehicles [i] != vehicle && vehicles [i].activeSelf && vehicles [i].transform.position.z + gap > z) {
				z = vehicles [i].transform.position.z + gap;
			}
		}
		vehicle.transform.position = new Vector3 (xpos [Random.Range (0, 4)], vehicle.transform.position.y, z);
	}
}
