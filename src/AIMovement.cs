using UnityEngine;

public class AIMovement : MonoBehaviour {

	public float AIspeed;
	public float xlen;

	// Update is called once per frame
	void Update () {
		transform.Translate (Vector3.forward * AIspeed * Time.deltaTime);
	}
}
