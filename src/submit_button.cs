/*
 * Handles touches for several score-submission UI objects, picking the action by this object's
 * name or tag. Each Update tests every newly begun touch against the object's GUITexture, then
 * polls whichever on-screen keyboard is open. Finished text, cut to maxChar characters, goes into
 * SubmitScore's static name and phone fields and into the shown Text. The two input flags are set
 * as a pair so only one keyboard is read at a time.
 */
using UnityEngine;
using UnityEngine.UI;

public class submit_button : MonoBehaviour {


	public Text playername;
	public Text playernum;

	TouchScreenKeyboard keyboard_username;

	TouchScreenKeyboard keyboard_phone;

	private bool namekeyboardInput;

	private bool phonenokeyboardInput;

	public SubmitScore submitscorescript;

	public GameObject nameInputbox;
	public GameObject phoneInputbox;
	int maxChar = 10;
	public GameObject watermark_name;
	public GameObject watermark_no;

    void Start () {
		namekeyboardInput = false;
		// Clears the static name and phone so an entry from an earlier visit does not show up on
		// this screen.
		SubmitScore.player_Name = string.Empty;
		SubmitScore.player_PhoneNo = string.Empty;
	}

	string tempPhNo;
	string tempName;
	
	public string editorNo;
	public string EditorName;
	// Update is called once per frame
	void Update () {

		foreach(Touch touch in Input.touches){
			if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position)){
				// These are separate ifs rather than else-ifs, so an object whose name and tag
				// both match runs both actions.
				if (gameObject.name == "submit")
				{
					// Application.LoadLevel completes at the end of the frame, so the flag below
					// is still set.
					Application.LoadLevel("submit_screen");
					SubmitScore.SUBMIT_SCORE = true;
				}	
				if (gameObject.name == "input_box")
				{
					Debug.Log("player_name");
					keyboard_username = TouchScreenKeyboard.Open("", TouchScreenKeyboardType.Default);
					namekeyboardInput = true;
					phonenokeyboardInput = false;
					watermark_name.SetActive(false);
				}
				
				if (gameObject.tag == "phoneinput_box")
				{
					Debug.Log("phone_number");
					keyboard_phone = TouchScreenKeyboard.Open("", TouchScreenKeyboardType.PhonePad);
					phonenokeyboardInput = true;	namekeyboardInput = false;
					watermark_no.SetActive(false);
				}
				if (gameObject.name == "sub_btn")
				{
				


					
					// Submission needs at least 4 name characters and at least 10 phone
					// characters. A 3-character name fails and sets notextin instead.
					if (playername.text.Length >= 4 && playernum.text.Length >= 10) { 
				
						Debug.Log("submited to the server");
						SubmitScore.player_Name = playername.text;
						SubmitScore.player_PhoneNo = playernum.text;
						submitscorescript.submitDetails();
					}
					
					else{
						Debug.Log("please enter your name");
						SubmitScore.notextin = true;
					}
					
					
				}
				
				if (gameObject.name == "ok_button")
				{
					Debug.Log("ok");
					SubmitScore.notextin = false;
					SubmitScore.submitbool = true;


					SubmitScore.boolinternet = true;
					
				}
				if (gameObject.tag == "internet_ok")
				{

					Application.LoadLevel("exit");


					nameInputbox.SetActive(true);
					phoneInputbox.SetActive(true);
				}
				
				if (gameObject.tag == "internet_leaderboard")
				{
					Application.LoadLevel("menu");
				}
				
				if (gameObject.tag == "ok")
				{
					Application.LoadLevel("exit");
				}
				if (gameObject.tag == "back")
				{

					Application.LoadLevel("menu");
				}
				if (gameObject.name == "sub_back")
				{

					Application.LoadLevel("exit");
				}
			}
		}

		// The name is read only once the keyboard reports done. Empty input brings the placeholder
		// back, and input over 10 characters keeps only the first 10.
		if (namekeyboardInput && !phonenokeyboardInput && keyboard_username.done)
		{
			
			if (keyboard_username.text.Length == 0)
			{
				SubmitScore.player_Name = string.Empty;
				watermark_name.SetActive(true);
			}
			else if (keyboard_username.text.Length > maxChar)
			{
				SubmitScore.player_Name = keyboard_username.text.Substring(0, maxChar);
			}
			else
			{
				SubmitScore.player_Name = keyboard_username.text;
			}

			

			playername.text = SubmitScore.player_Name;
				namekeyboardInput = false;
				
			
		}

		if (phonenokeyboardInput && !namekeyboardInput)
		{

			// The phone text is cut while the user is still typing, so the field cannot grow past
			// maxChar characters.
			if (keyboard_phone.text.Length >= maxChar)
			{
				keyboard_phone.text = keyboard_phone.text.Substring(0, maxChar);
			}

			if (keyboard_phone.done)
			{
				if ( keyboard_phone.text.Length ==  0)
				{
					SubmitScore.player_PhoneNo = string.Empty;
					watermark_no.SetActive(true);
				}
				else if ( keyboard_phone.text.Length > maxChar)
					
				{
					SubmitScore.player_PhoneNo = keyboard_phone.text.Substring(0, maxChar);
				}
				else
				{
					SubmitScore.player_PhoneNo = keyboard_phone.text;
				}

				playernum.text = SubmitScore.player_PhoneNo ;
				phonenokeyboardInput = false;
			}




		}
	}
}
