/*
 * Controls the pause overlay. Escape, pause_btn or losing app focus set pause_vis, and the next
 * Update calls pause, which shows every object in gam, hides the pause button and sets
 * Time.timeScale to 0 unless the save-me panel is showing. A second Escape or con_btn undoes this.
 * Retry and menu reset the environmentloop statics before they load a scene.
 */
using UnityEngine;

public class pause_menuspt : MonoBehaviour {

	public GameObject[] gam;

	public bool menu_vis;
	public bool pause_vis;

    public GameObject pause_screnBtn;
    public GameObject gameovr_screen;

    Soundmanager sm;
    ui u;

	// Use this for initialization
	void Start ()
    {
        pause_vis = false;

		sm = GameObject.FindGameObjectWithTag ("soundManager").GetComponent<Soundmanager> ();

        u = GameObject.Find("ui").GetComponent<ui>();

 	}
	
	// Update is called once per frame
	void Update ()
    {
      
        // Both Escape checks read menu_vis as it was before this frame, and the opening path only
        // sets a flag, so one press either opens the menu or closes it, never both.
        if (Input.GetKeyDown(KeyCode.Escape) && !menu_vis)
        {
            if(!gameovr_screen.activeInHierarchy && !u.saveme_obj.activeInHierarchy)
            {
			    pause_vis = true;
            }
        }

        if (Input.GetKeyDown(KeyCode.Escape) && menu_vis)
        {

           
            if (!gameovr_screen.activeInHierarchy && !u.saveme_obj.activeInHierarchy)
            {
                Debug.Log("Unpause");
				pause_vis = false;

				for (int i = 0; i < gam.Length; i++) {
					gam [i].SetActive (false);
				}

				menu_vis = false;
				pause_screnBtn.SetActive (true);
				Time.timeScale = 1;   
		
			}      
        }

        if(pause_vis)
        {
            pause();
        }
	
	}

    void OnApplicationFocus(bool focus)
    {
        // This only sets the flag; pause() applies it on a later Update.
        if (!focus && !gameovr_screen.activeInHierarchy)
        {
            pause_vis = true;
        }
    }


    public void con_btn()
    {
        for (int i = 0; i < gam.Length; i++) {
			gam [i].SetActive (false);
		}
        menu_vis = false;
        pause_screnBtn.SetActive(true);
        Time.timeScale = 1;
		sm.ButtonSund ();
 
    }

    public void retry_btn()
    {
		// pause leaves the time scale at 0, so it is restored before the scene changes.
		Time.timeScale = 1;

		// Static fields outlive LoadLevel, so they are cleared here so the reloaded scene starts
		// fresh.
		environmentloop.once = false;
		environmentloop.parent_gameobj = false;
		environmentloop.prt_obj = null;
		environmentloop.count = 0;

		// Any scene other than car reloads night_car.
		if (Application.loadedLevelName == "car") 
		{
			Application.LoadLevel ("car");
			sm.ButtonSund ();
		}
		else 
		{
			Application.LoadLevel ("night_car");
			sm.ButtonSund ();
		}

    }

	public void menu_btn()
	{
		Time.timeScale = 1;

		environmentloop.once = false;
		environmentloop.parent_gameobj = false;
		environmentloop.prt_obj = null;
		environmentloop.count = 0;

		sm.ButtonSund ();

		Application.LoadLevel ("menu");
	}

    void pause()
    {
        if (!u.saveme_obj.activeInHierarchy)
        {
            menu_vis = true;
            pause_screnBtn.SetActive(false);
        
			for (int i = 0; i < gam.Length; i++) {
				gam [i].SetActive (true);
			}
		
            Time.timeScale = 0;
        }
        // The flag is cleared even when the save-me panel blocks the pause, so the request is
        // dropped, not retried each frame.
        pause_vis = false;
    }
  
    public void pause_btn()
    {
        pause_vis = true;
		sm.ButtonSund ();
    }
}
