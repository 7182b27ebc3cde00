/*
 * Runs the menu scenes: Escape-key navigation, a timed scene advance, a sliding panel of six
 * buttons, and music and sound toggles saved in ObscuredPrefs under "Music" and "Sound" (1 = on, 2
 * = muted). Awake stores each button's target height in pos and parks the buttons below the screen
 * with DefaultPos. Update then moves every button 20 units per frame, toward pos while anim is
 * true or back down while it is false, and Settings_btn flips anim. Awake resets the static
 * gamemusic and gamesounds flags to true before Start overwrites them from the saved prefs. Button
 * handlers load a scene or open a page, then play a click through the Soundmanager found by tag
 * when soundManger_enable is set.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;

public class menu_input : MonoBehaviour
{
	/// <summary>
	/// Adds up Time.deltaTime in Update and goes back to 0 each time it passes time_lmt.
	/// </summary>
	float time;
	/// <summary>
	/// Set to 1.75 seconds in Start; it is the delay before the timed scene change.
	/// </summary>
	float time_lmt;

	public GameObject st_in;
	public GameObject st_out;

	/// <summary>
	/// Music pair: M_in is shown while music is muted (m_on true, pref 2) and M_out while it plays.
	/// </summary>
	public GameObject M_in;
	public GameObject M_out;

	/// <summary>
	/// Sound pair, with the same rule as the music pair, driven by so_on and the "Sound" pref.
	/// </summary>
	public GameObject S_in;
	public GameObject S_out;

    /// <summary>
    /// ShareBtn and about slide together with the four toggle objects.
    /// </summary>
    public GameObject ShareBtn;
    public GameObject about;

    public bool on;
    /// <summary>
    /// True means sound is muted, so it is always the opposite of gamesounds once either has been
    /// set from prefs or a toggle.
    /// </summary>
    public bool so_on;
	public bool m_on;

	/// <summary>
	/// When true, Awake skips button placement, Update skips the panel animation, and Start reads
	/// only the sound pref.
	/// </summary>
	public bool menu;

	/// <summary>
	/// True slides the panel up toward pos; false pulls it down below the screen.
	/// </summary>
	public bool anim;
	public bool soundManger_enable;

	/// <summary>
	/// Target heights in the order M_in, M_out, S_in, S_out, ShareBtn, about; each is the world y
	/// minus half of rect.yMax.
	/// </summary>
	float[] pos;
	float moveY;

	float SoundY;
	float SharebtnY;
	float aboutY;

	/// <summary>
	/// Static, so all instances share one value that stays across scene loads.
	/// </summary>
	public static bool gamemusic;
	public static bool gamesounds;

	Soundmanager sound_manager;

	/// <summary>
	/// Appended to the share text in Share_btn; Awake replaces any value set in the inspector.
	/// </summary>
	public string gameLink;

	/// <summary>
	/// Counts Escape presses in the "menu" scene; Awake resets it to 0.
	/// </summary>
	int i;
	void Awake ()
	{
		gameLink = "https://play.google.com/store/apps/details?id=com.bralaza.speedbusracer"; 



        if(soundManger_enable)
        {
            // Only assigned here, so every handler that plays a click depends on
            // soundManger_enable being set.
            sound_manager = GameObject.FindGameObjectWithTag ("soundManager").GetComponent<Soundmanager> ();
        }

		
		// These defaults stand whenever the saved pref holds neither 1 nor 2.
		gamemusic = true;
		gamesounds = true;

		pos = new float[6];

		if (!menu) 
		{
			// Example: M_in at y 300 with rect.yMax 50 gives pos[0] = 275.
			pos[0]=M_in.GetComponent<RectTransform>().transform.position.y-(M_in.GetComponent<RectTransform>().rect.yMax/2);
			pos[1]=M_out.GetComponent<RectTransform>().transform.position.y-(M_out.GetComponent<RectTransform>().rect.yMax/2);
			pos[2]=S_in.GetComponent<RectTransform>().transform.position.y-(S_in.GetComponent<RectTransform>().rect.yMax/2);
			pos[3]=S_out.GetComponent<RectTransform>().transform.position.y-(S_out.GetComponent<RectTransform>().rect.yMax/2);
			pos[4]=ShareBtn.GetComponent<RectTransform>().transform.position.y-(ShareBtn.GetComponent<RectTransform>().rect.yMax/2);
			pos[5]=about.GetComponent<RectTransform>().transform.position.y-(about.GetComponent<RectTransform>().rect.yMax/2);

			// Must come after pos is filled, because it moves the buttons away from the heights
			// just recorded.
			DefaultPos ();

		}
		// With anim false, the first Update frames keep pulling the parked buttons down until each
		// is at or below minus its rect height.
		anim = false;
		i = 0;
	}



	// Use this for initialization
	void Start ()
	{
		time_lmt = 1.75f;

		if (!menu) 
		{
			// Value 1 means music on, and 2 means muted. Any other value shows M_out and leaves
			// m_on unchanged.
			if (ObscuredPrefs.GetInt ("Music") == 1) {
				m_on = false;

				gamemusic = true;
				M_in.gameObject.SetActive (false);
				M_out.gameObject.SetActive (true);
			} else if (ObscuredPrefs.GetInt ("Music") == 2) {
				m_on = true;
				gamemusic = false;
				M_in.gameObject.SetActive (true);
				M_out.gameObject.SetActive (false);
			} else {
					M_in.gameObject.SetActive (false);
					M_out.gameObject.SetActive (true);
			}

			if (ObscuredPrefs.GetInt ("Sound") == 1) {
				so_on = false;

				gamesounds = true;
				S_in.gameObject.SetActive (false);
				S_out.gameObject.SetActive (true);
			} else if (ObscuredPrefs.GetInt ("Sound") == 2) {
				so_on = true;
				gamesounds = false;
				S_in.gameObject.SetActive (true);
				S_out.gameObject.SetActive (false);
			} else {
					S_in.gameObject.SetActive (false);
					S_out.gameObject.SetActive (true);
			}
		}
		else
		{
			// In menu mode only the sound flags are read, so gamemusic keeps the value Awake gave
			// it.
			if(ObscuredPrefs.GetInt("Sound") == 1)
			{
				so_on = false;
				gamesounds = true;
			}
			else if(ObscuredPrefs.GetInt("Sound") == 2)
			{
				so_on = true;
				gamesounds = false;
			}
		}
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The first Escape press in "menu" only sets Soundmanager.instance.showAD. The second and
		// any later press quits, so i = 1 shows the ad flag and i = 2 quits.
		if(Application.loadedLevelName == "menu" && Input.GetKeyDown(KeyCode.Escape ))
		{
			i++;
			
			if(i == 1)
			{
				Soundmanager.instance.showAD = true;	
				Debug.Log("ADS");
			}
			else if(i > 1)
			{
				Application.Quit();
				Debug.Log("Quit");
			}

		}
		else if(Application.loadedLevelName == "about" && Input.GetKeyDown(KeyCode.Escape ))
		{
			Application.LoadLevel("menu");
		}
		else if(Application.loadedLevelName == "Achievments" && Input.GetKeyDown(KeyCode.Escape ))
		{
			Application.LoadLevel("menu");
		}
		else if (Application.loadedLevelName == "help" && Input.GetKeyDown (KeyCode.Escape )) 
		{
			Application.LoadLevel ("menu");
		}
		else if (Application.loadedLevelName == "submit_screen" && Input.GetKeyDown (KeyCode.Escape )) 
		{
			Application.LoadLevel ("menu");
		}

		// The timer runs in every scene, but only company_logo and game_screen act on it, each
		// moving to the next scene about 1.75 s after load.
		time += Time.deltaTime;
		if (time > time_lmt)
		{
			time = 0;
			if(Application.loadedLevelName == "company_logo" )
			{
				Application.LoadLevel ("game_screen");
			}
			else if(Application.loadedLevelName == "game_screen" )
			{
				Application.LoadLevel ("menu");
			}
		}


		if (!menu) 
		{
			if (anim) 
			{
				//start anim

				moveY = M_in.GetComponent<RectTransform> ().transform.position.y;
				// A button moves up 20 units per frame only while it is below its target, with no
				// clamp. For example, y 270 with target 275 becomes 290, and then it stops.
				if (moveY < pos [0]) {
					moveY += 20;
				}
				M_in.GetComponent<RectTransform> ().transform.position = new Vector3 (M_in.GetComponent<RectTransform> ().transform.position.x, moveY, M_in.GetComponent<RectTransform> ().transform.position.z);


				moveY = M_out.GetComponent<RectTransform> ().transform.position.y;
				if (moveY < pos [1]) {
					moveY += 20;
				}
				M_out.GetComponent<RectTransform> ().transform.position = new Vector3 (M_out.GetComponent<RectTransform> ().transform.position.x, moveY, M_out.GetComponent<RectTransform> ().transform.position.z);


				SoundY = S_in.GetComponent<RectTransform> ().transform.position.y;
				if (SoundY < pos [2]) 
				{
					SoundY += 20;
				}
				S_in.transform.position = new Vector3 (S_in.transform.position.x, SoundY, S_in.transform.position.z);


				SoundY = S_out.GetComponent<RectTransform> ().transform.position.y;
				if (SoundY < pos [3])
				{
					SoundY += 20;
				}
				S_out.transform.position = new Vector3 (S_out.transform.position.x, SoundY, S_out.transform.position.z);


                SharebtnY = ShareBtn.GetComponent<RectTransform> ().transform.position.y;
                if (SharebtnY < pos [4])
                {
                    SharebtnY += 20;
                }
                ShareBtn.transform.position = new Vector3 (ShareBtn.transform.position.x, SharebtnY, ShareBtn.transform.position.z);


                aboutY = about.GetComponent<RectTransform> ().transform.position.y;
                if (aboutY < pos [5])
                {
                    aboutY += 20;
                }
                about.transform.position = new Vector3 (about.transform.position.x, aboutY, about.transform.position.z);

            }
            else
            {
                //end
                moveY = M_in.GetComponent<RectTransform>().transform.position.y;
                // The lower stop is minus the rect height. For example, with height 100, y -90
                // becomes -110, and then it stops.
                if (moveY > 0 - M_in.GetComponent<RectTransform>().rect.height)
                {
                    moveY -= 20;
                }
                M_in.GetComponent<RectTransform>().transform.position = new Vector3(M_in.GetComponent<RectTransform>().transform.position.x, moveY, M_in.GetComponent<RectTransform>().transform.position.z);


                moveY = M_out.GetComponent<RectTransform>().transform.position.y;
                if (moveY > 0 - M_out.GetComponent<RectTransform>().rect.height)
                {
                    moveY -= 20;
                }
                M_out.GetComponent<RectTransform>().transform.position = new Vector3(M_out.GetComponent<RectTransform>().transform.position.x, moveY, M_out.GetComponent<RectTransform>().transform.position.z);


                SoundY = S_in.GetComponent<RectTransform>().transform.position.y;
                if (SoundY > 0 - S_in.GetComponent<RectTransform>().rect.height)
                {
                    SoundY -= 20;
                }
                S_in.transform.position = new Vector3(S_in.transform.position.x, SoundY, S_in.transform.position.z);


                SoundY = S_out.GetComponent<RectTransform>().transform.position.y;
                if (SoundY > 0 - S_out.GetComponent<RectTransform>().rect.height)
                {
                    SoundY -= 20;
                }
                S_out.transform.position = new Vector3(S_out.transform.position.x, SoundY, S_out.transform.position.z);


                SharebtnY = ShareBtn.GetComponent<RectTransform>().transform.position.y;
                if (SharebtnY > 0 - ShareBtn.GetComponent<RectTransform>().rect.height)
                {
                    SharebtnY -= 20;
                }
                ShareBtn.transform.position = new Vector3(ShareBtn.transform.position.x, SharebtnY, ShareBtn.transform.position.z);


                aboutY = about.GetComponent<RectTransform>().transform.position.y;
                if (aboutY > 0 - about.GetComponent<RectTransform>().rect.height)
                {
                    aboutY -= 20;
                }
                about.transform.position = new Vector3(about.transform.position.x, aboutY, about.transform.position.z);

            }

        }

	}

	/// <summary>
	/// Each button handler starts the scene load first and then plays the click sound.
	/// </summary>
	public void start_btn ()
	{
		
		Application.LoadLevel ("shop");
		sound_manager.ButtonSund ();

	}
	public void Exit_btn ()
	{
		
		Application.Quit();
		sound_manager.ButtonSund ();
		
	}
	public void About_back()
	{
		Application.LoadLevel ("menu");
		sound_manager.ButtonSund ();

	}
	public void About_btn ()
	{

		Application.LoadLevel ("about");
		sound_manager.ButtonSund ();

	}
	public void help_back ()
	{
		Application.LoadLevel ("menu");
		sound_manager.ButtonSund ();
	}
	public void help_btn ()
	{
		Application.LoadLevel ("help");
		sound_manager.ButtonSund ();

	}
	/// <summary>
	/// Opens the developer's store listing in the system browser or store app.
	/// </summary>
	public void More_games ()
	{
		sound_manager.ButtonSund ();
		Application.OpenURL("https://play.google.com/store/apps/developer?id=BralaZa%20Private%20Limited&hl=en"); 
	}
	/// <summary>
	/// Opens the same store page that gameLink holds.
	/// </summary>
	public void Rate_us ()
	{
		sound_manager.ButtonSund ();

		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.bralaza.speedbusracer");

	}

	/// <summary>
	/// Builds an Android ACTION_SEND intent with plain-text subject and body, ending with gameLink.
	/// It starts the intent from UnityPlayer's currentActivity so the user can choose a share
	/// target.
	/// </summary>
	public void Share_btn(){
		
		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
		
		intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
		
		intentObject.Call<AndroidJavaObject>("setType", "text/plain");
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "SpeedBusracer");
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), "I Played amazing bus racing game! Want to experience real highway bus race then you can download from below link for FREE." + "\n" + gameLink);
		

		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
		
		currentActivity.Call("startActivity", intentObject);

		sound_manager.ButtonSund ();
	}

	public void submit_btn ()
	{
		Application.LoadLevel ("leaderBoard");
		sound_manager.ButtonSund ();

	}

	public void IAP_btn()
	{
		// Loads by build index 12 rather than by scene name.
		Application.LoadLevel (12);
		sound_manager.ButtonSund ();
	}

	public void Settings_btn(){
		sound_manager.ButtonSund ();

		// Only flips the flag; Update does the movement on the following frames.
		anim = !anim;

		Debug.Log (anim);
	
             
	}

	/// <summary>
	/// Toggles only when the visible object matches m_on; a mismatched state changes nothing,
	/// though the click still plays. Muting writes 2, and unmuting writes 1.
	/// </summary>
	public void Music_btn ()
	{
		
		if (!m_on && M_out.gameObject.activeInHierarchy) 
		{

			m_on = true;
			gamemusic = false;
			M_in.gameObject.SetActive (true);
			M_out.gameObject.SetActive (false);

           ObscuredPrefs.SetInt("Music", 2);
		}
		else if (m_on && M_in.gameObject.activeInHierarchy) 
		{
			
			m_on = false;
			gamemusic = true;
			M_in.gameObject.SetActive (false);
			M_out.gameObject.SetActive (true);

            ObscuredPrefs.SetInt("Music", 1);
		}
		
		sound_manager.ButtonSund ();
	}
	
	/// <summary>
	/// Same toggle rule as Music_btn, for sound, stored under "Sound".
	/// </summary>
	public void Sound_btn ()
	{
		if (!so_on && S_out.gameObject.activeInHierarchy) 
		{
			
			so_on = true;

            gamesounds = false;
			S_in.gameObject.SetActive (true);
			S_out.gameObject.SetActive (false);
			
			ObscuredPrefs.SetInt("Sound", 2);
		}
		else if (so_on && S_in.gameObject.activeInHierarchy) 
		{
			
			so_on = false;

            gamesounds = true;
			S_in.gameObject.SetActive (false);
			S_out.gameObject.SetActive (true);
		
			ObscuredPrefs.SetInt("Sound", 1);
		}	
		
		sound_manager.ButtonSund ();
	}	

	/// <summary>
	/// Places each button at y = -rect.yMax, just below zero. For example, rect.yMax 50 gives y
	/// -50.
	/// </summary>
	public void DefaultPos ()
	{
		M_in.GetComponent<RectTransform>().transform.position= new Vector3 (M_in.GetComponent<RectTransform>().transform.position.x, 0-M_in.GetComponent<RectTransform>().rect.yMax , M_in.GetComponent<RectTransform>().transform.position.z);
		M_out.GetComponent<RectTransform>().transform.position= new Vector3 (M_out.GetComponent<RectTransform>().transform.position.x, 0-M_out.GetComponent<RectTransform>().rect.yMax , M_out.GetComponent<RectTransform>().transform.position.z);
		
		S_in.GetComponent<RectTransform>().transform.position= new Vector3 (S_in.GetComponent<RectTransform>().transform.position.x, 0-S_in.GetComponent<RectTransform>().rect.yMax , S_in.GetComponent<RectTransform>().transform.position.z);
		S_out.GetComponent<RectTransform>().transform.position= new Vector3 (S_out.GetComponent<RectTransform>().transform.position.x, 0-S_out.GetComponent<RectTransform>().rect.yMax , S_out .GetComponent<RectTransform>().transform.position.z);

		ShareBtn.GetComponent<RectTransform>().transform.position= new Vector3 (ShareBtn.GetComponent<RectTransform>().transform.position.x, 0-ShareBtn.GetComponent<RectTransform>().rect.yMax , ShareBtn.GetComponent<RectTransform>().transform.position.z);
		
		about.GetComponent<RectTransform>().transform.position= new Vector3 (about.GetComponent<RectTransform>().transform.position.x, 0-about.GetComponent<RectTransform>().rect.yMax , about.GetComponent<RectTransform>().transform.position.z);



    }

    public void Achievments()
	{
		Application.LoadLevel ("Achievments");
		sound_manager.ButtonSund ();
	}
}
