/*
 * Runs a score-entry screen from UI button callbacks. InputPlayer_name and PhoneNum_name open a
 * touch keyboard and choose which one Update polls. Update copies the finished text, cut to 10
 * characters, into SubmitScore's static fields and the shown Text. Submit checks the displayed
 * lengths before sending and loading the leaderboard; otherwise it shows a warning that Update
 * hides after 0.75 seconds.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class touch_script : MonoBehaviour {

	bool keyboardInput = false;
	
	bool numberkeyboardInput = false;

	TouchScreenKeyboard keyboard_UserName;
	TouchScreenKeyboard keyboard_PhoneNo;

	public Text player_txt;
	public Text phone_txt;
	public Text player_score;

	public SubmitScore sc;

	public GameObject EnterValid_gameObj;
	public GameObject cheet_gameobj;

	/// <summary>
	/// One timer serves both popups, so if both are shown it advances twice per frame.
	/// </summary>
	float Times;

	void Start()
	{

		keyboardInput = false;
		numberkeyboardInput = false;
		EnterValid_gameObj.SetActive (false);
		cheet_gameobj.SetActive (false);
	}

	void Update()
	{
		if (EnterValid_gameObj.activeInHierarchy) {
			Times = Times + Time.deltaTime;
			if(Times >0.75f){
				EnterValid_gameObj.SetActive(false);
				Times = 0.0f;
			}

		}

		if (cheet_gameobj.activeInHierarchy) {
			Times = Times + Time.deltaTime;
			if(Times >0.75f){
				cheet_gameobj.SetActive(false);
				Times = 0.0f;
			}
		}


		// The score label is refreshed every frame from the static
		// distance_display.gameover_score.
		player_score.text = distance_display.gameover_score.ToString ();


		if (keyboardInput&&!numberkeyboardInput && keyboard_UserName.done)
		{
			
			if (keyboard_UserName.text.Length == 0)
			{
				SubmitScore.player_Name = string.Empty;
			}
			else if (keyboard_UserName.text.Length > 10)
			{
				SubmitScore.player_Name = keyboard_UserName.text.Substring(0, 10);
			}
			else
				
			SubmitScore.player_Name = keyboard_UserName.text;
			
			player_txt.text = SubmitScore.player_Name;
			keyboardInput = false;
		}

		if (numberkeyboardInput&&!keyboardInput)
		{
			
			// The phone number is cut to 10 characters while it is still being typed.
			if ( keyboard_PhoneNo.text.Length >= 10)
			{
				keyboard_PhoneNo.text = keyboard_PhoneNo.text.Substring(0, 10);
			}
			
			if (keyboard_PhoneNo.done)
			{
				if ( keyboard_PhoneNo.text.Length ==  0)
				{
					SubmitScore.player_PhoneNo = string.Empty;
				}
				else if ( keyboard_PhoneNo.text.Length > 10)
					
				{
					SubmitScore.player_PhoneNo = keyboard_PhoneNo.text.Substring(0, 10);
				}
				else
				{
					SubmitScore.player_PhoneNo = keyboard_PhoneNo.text;
				}
				
				phone_txt.text = SubmitScore.player_PhoneNo;
				numberkeyboardInput = false;
			}
		}
	}

	
	public void InputPlayer_name()
	{

		keyboard_UserName = TouchScreenKeyboard.Open("", TouchScreenKeyboardType.Default);
		
		keyboardInput = true;
		numberkeyboardInput = false;
		
	}
	
	public void PhoneNum_name()

	{


		keyboard_PhoneNo = TouchScreenKeyboard.Open("", TouchScreenKeyboardType.NumberPad);
		numberkeyboardInput = true;
		keyboardInput = false;
		
	}

	public void Submit()
	{
  	// Requires at least 4 name characters and 10 phone characters. A 3-character name shows the
  	// warning popup instead of submitting.
  	if(player_txt.text.Length >=4 && phone_txt.text.Length >=10)
		{
		{
			SubmitScore.player_Name = player_txt.text;
			SubmitScore.player_PhoneNo = phone_txt.text;
			sc.submitDetails();
			
			Application.LoadLevel("leaderBoard");
			
		}
	}

		else{
			Debug.Log("PleaseEnter");
			EnterValid_gameObj.SetActive(true);
		}
		
	}
}
