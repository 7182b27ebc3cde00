using UnityEngine;

public class rotate : MonoBehaviour {

    public float x;

    public float poinA;

    public GameObject buy_btn;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // Spins 10 degrees per second about Y, independent of frame rate.
        transform.Rotate(new Vector3(0f, 10f*Time.deltaTime, 0f));
	}
}
