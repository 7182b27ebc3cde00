/*
 * Sends the game-over score, name and phone number to the score server when a connection flag is
 * set and the score falls in a window around the run distance. Update mirrors static flags set by
 * other code onto the no-internet notice, the empty-text warning and the name-entry panel every
 * frame.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public	class SubmitScore: MonoBehaviour
{
	public static bool ENTER_PLAYERNAME;
	public static bool notextin;
	public static bool boolinternet;
	public static bool submitbool;
	public static bool SUBMIT_SCORE;    
	// Player's name
	public static string player_Name;
	//Player's phone no
	public static string player_PhoneNo;

	//player's display boards
	public GameObject userNameParent;
	public GameObject finalLeaderboardPArent;

	//NoInternet OBJECT
	public GameObject noInternetObj;

	//url for submitting scores
	static WWW url_Submission;

	private internetping checkingInternetObj;

	//input fields
	public GameObject nameInputbox;
	public GameObject phoneInputbox;
	public GameObject notext;

	public GameObject TQ;

	void Start(){
		ENTER_PLAYERNAME=false;
		submitbool = true;

		//initialize player input variables
		player_Name = string.Empty;
		player_PhoneNo = string.Empty;

		checkingInternetObj = this.transform.GetComponent<internetping> ();
		notext.SetActive(false);


		noInternetObj.SetActive(false);
		boolinternet = true;
		// distance_display stores the raw run distance in checkdis; doubling it matches the scale
		// of gameover_score, which is twice the distance plus a text-mesh bonus.
		distance_display.checkdis=distance_display.checkdis*2.0f;
		Debug.Log ("Check-Dis:"+distance_display.checkdis);
	}

	void Update(){
		if(boolinternet){
			noInternetObj.SetActive(false);

		}else{
			noInternetObj.SetActive(true);
		}
		if (notextin) {
			notext.SetActive (true);
				} else {
						notext.SetActive (false);
		}
		
		
		if (submitbool) {
			userNameParent.SetActive (true);
				} else {
						userNameParent.SetActive (false);
		}
	
	}
	public void  submitDetails()
	{
		Debug.Log ("SUBMITED TO SERVER");
		if (internetping.connectionStatus == true)
			 {
			// The score must exceed checkdis-1500 and be at most checkdis+4000: for checkdis 6000,
			// scores from 4501 to 10000 are sent, anything else does nothing.
			if (distance_display.gameover_score > distance_display.checkdis-1500f && distance_display.gameover_score <= distance_display.checkdis+4000f) {
						print ("Player Name:" + player_Name);
						Debug.Log (internetping.connectionStatus);

						print ("Phone No:" + player_PhoneNo);
						// The request runs in the background and its response is never read; name
						// and phone are URL-escaped, with null sent as empty.
						url_Submission = new WWW ("http://scores.example/submitscore.php?username=" + WWW.EscapeURL (player_Name ?? string.Empty) + "&mobilenumber=" + WWW.EscapeURL (player_PhoneNo ?? string.Empty) + "&gamecode=busracer&score=" + distance_display.gameover_score);
						submitbool = false;
						TQ.SetActive (false);
						finalLeaderboardPArent.SetActive (true);
					}
			else{
			
			}
							}
				 else {
					ENTER_PLAYERNAME = false;
					SUBMIT_SCORE = false;
					boolinternet = false;
					nameInputbox.SetActive (false);
					phoneInputbox.SetActive (false);
				}
	}

}
