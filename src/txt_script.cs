using UnityEngine;

public class txt_script : MonoBehaviour {

	public GameObject pos;
	void Awake () {
	
	}

	// Use this for initialization
	void Start () {
		pos = GameObject.FindGameObjectWithTag ("Player").gameObject;

	}
	
	// Update is called once per frame
	void Update () {
	
		transform.position = new Vector3 (0.22f, -7.43f, pos.transform.position.z+68f);
	
	}
}
