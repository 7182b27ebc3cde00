using UnityEngine;
using UnityEngine.UI;


public class speed_meter : MonoBehaviour {
	public Text speed;
	public playercontroller player_controller;
	// Use this for initialization
	void Awake () {


	}
	void Start () {
		player_controller = GameObject.FindGameObjectWithTag ("Player").GetComponent<playercontroller> ();
	}
	
	// Update is called once per frame
	void Update () {
		speed.text = " "+(int)player_controller.speed;
	}
}
