using UnityEngine;
using System.Collections.Generic;

public class EnvironmentGenerate : MonoBehaviour {

	//segments that environmentloop hid once the bus passed them
	public List<GameObject> fineshedprefab;
	//set when the bus is past the middle of a segment
	public static bool middle;
	//set when the bus leaves a tile
	public static bool lst;
	public float segmentlength;
	float endz;

	void Start () {
		middle = false;
		lst = false;
		for (int i = 0; i < transform.childCount; i++) {
			endz = Mathf.Max (endz, transform.GetChild (i).position.z + segmentlength);
		}
	}

	// Update is called once per frame
	void Update () {
		if (middle && fineshedprefab.Count > 0) {
			GameObject segment = fineshedprefab [0];
			fineshedprefab.RemoveAt (0);
			segment.transform.position = new Vector3 (segment.transform.position.x, segment.transform.position.y, endz);
			endz += segmentlength;
			segment.SetActive (true);
			middle = false;
		}
	}
}
