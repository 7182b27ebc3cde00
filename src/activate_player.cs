using UnityEngine;

public class activate_player : MonoBehaviour {

	// Use this for initialization
	int player_activate;
	public GameObject[] activate;
	public GameObject player;
	void Awake () {
	player_activate=shop_script.active_bus;
		activate [player_activate].SetActive (true);
		player = activate [player_activate].gameObject;
	}
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
