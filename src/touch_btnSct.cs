/*
 * Maps UI button events onto the player's playercontroller flags and horn statics; presses set
 * flags and play brake or horn sounds, while releases clear them and set touch_disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class touch_btnSct : MonoBehaviour {
	playercontroller player_con;
    Soundmanager sm;
    bool speedsoundenable;
    void Awake () {

        sm = GameObject.FindGameObjectWithTag("soundManager").GetComponent<Soundmanager>();
    }
	// Use this for initialization
	void Start () {
	
		player_con = GameObject.FindGameObjectWithTag ("Player").GetComponent<playercontroller> ();
        
    }
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Only a dir of exactly 1 counts as a press; any other value leaves the flag as it is.
	/// </summary>
	public void acc_btn(float dir){
		if(dir == 1.0f){

				player_con.btn_accdwn = true;

			
		
		}
		

	
	}
	public void break_btn(float brk){
		if(brk==1.0f){
			player_con.btn_brkdwn = true;
			sm.BreakSoundF ();
		}
	}


    public void allbtn_up()
    {
        playercontroller.horn_bool = false;
        playercontroller.horn_button = false;
    }


    public void btn_horn()
    {
        // horn_bool stays true until allbtn_up clears it, so repeated presses before then play the
        // horn only once.
        if (!playercontroller.horn_bool)
        {
            playercontroller.horn_bool = true;
		    sm.Horn ();
        }
    }
	public void acc_btnUp(){
		player_con.touch_disabled = true;
		player_con.btn_accdwn = false;


		player_con.default_carspeed ();
	
	}
	public void break_btnUp(){
		player_con.btn_brkdwn = false;
		player_con.touch_disabled = true;
	}
	
}
