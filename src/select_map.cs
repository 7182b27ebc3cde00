/*
 * Runs the night-map shop screen: it reads the stored purchase flag from ObscuredPrefs, charges
 * playerCash_script.Totalcash in Buy_map, and loads the day or night driving scene. Update
 * re-derives the buy buttons' visibility and the night button's enabled state from value every
 * frame, so Buy_map only has to set value to 1.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class select_map : MonoBehaviour {

	private bool bought_map;
	private int value;
	public int cost;
	public GameObject nocash_txt;
	public Button nightBtn;

	public GameObject[] button;

	private float time;
	Soundmanager sm;
    public GameObject Loading;


    void Awake()
    {

        // A stored value of 1 marks the night map as bought; any other value leaves it locked.
        value = ObscuredPrefs.GetInt("Night_map");
		nocash_txt.SetActive (false);
		sm = GameObject.FindGameObjectWithTag ("soundManager").GetComponent<Soundmanager> ();
        Loading.SetActive(false);
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if(value == 1){
			bought_map = true;
			foreach (GameObject gameob in button) {
				gameob.gameObject.SetActive (false);
			}
			nightBtn.enabled = true;
		}
		else{
			foreach (GameObject gameob in button) {
				gameob.gameObject.SetActive (true);
			}
			nightBtn.enabled = false;
		}



		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.LoadLevel("shop");
		}


		// The no-cash message hides itself: time grows only while the message is shown and is
		// reset to 0 once it passes 0.5 seconds.
		if (nocash_txt.activeInHierarchy) {
			time += Time.deltaTime;
			if(time >= 0.5f){
				nocash_txt.SetActive(false);
				time = 0;
			}
		}

	}

	public void Day(){
		sm.ButtonSund ();
        Loading.SetActive(true);
		Application.LoadLevel ("car");
	}

	public void  night(){
		// bought_map is set only by Update when value is 1, so the night scene stays unreachable
		// until then.
		if (bought_map) {
			sm.ButtonSund ();
            Loading.SetActive(true);
            Application.LoadLevel ("night_car");
		}
	}

	public void Buy_map(){

		// The reduced total and the purchase flag are both written before Save. For example, 500
		// cash with cost 300 leaves 200 stored under "Cash".
		if(playerCash_script.Totalcash >= cost) {
			Debug.Log(playerCash_script.Totalcash);
			playerCash_script.Totalcash -= cost;
            Debug.Log(playerCash_script.Totalcash);
            ObscuredPrefs.SetInt("Cash", playerCash_script.Totalcash);
            value = 1;
            ObscuredPrefs.SetInt("Night_map", value);
            ObscuredPrefs.Save();

			foreach (GameObject gameob in button) {
				gameob.gameObject.SetActive (false);
			}
		} 
	
		else {
			Debug.Log("You dont have enought cash"); 
			nocash_txt.SetActive (true);
		}
		sm.ButtonSund ();
	}

}
