using UnityEngine;

public class speedmeter_pinspt : MonoBehaviour {
	public GameObject spmet_niddle;
	public playercontroller pc;

	void Awake () {
	
		
	
	}
	// Use this for initialization
	void Start () {

		pc = GameObject.FindGameObjectWithTag ("Player").GetComponent<playercontroller> ();
	}
	
	// Update is called once per frame
	void Update () {

		// Lerp clamps t to 0..1, so the needle stops at 180 degrees above top speed.
		float t = pc.speed / pc.TopSpeed;
		float angle = Mathf.Lerp(0, 180, t);



		// EulerAngles takes radians, hence Deg2Rad. The negative angle turns the needle clockwise.
		spmet_niddle.transform.rotation = Quaternion.EulerAngles (0, 0, -angle * Mathf.Deg2Rad);

	}
}
