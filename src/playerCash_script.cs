/*
 * Loads the static Totalcash from the ObscuredPrefs key "Cash", using 100 when the key is missing
 * or negative. Every frame it shows the value in cash_t and saves it back.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class playerCash_script : MonoBehaviour
{

    public static int Totalcash;


    public static int ThisGameCash;

    public Text cash_t;
   
    void Awake ()
    {
        // Zeroed here, then set to Totalcash in Start.
        ThisGameCash = 0;  
    }

    void Start ()
    {
		// The -1 default means a missing key gives 100, while a stored 0 is kept.
		if (ObscuredPrefs.GetInt ("Cash", -1) <= -1) 
		{
			Totalcash = 100;
		}
		else
		{
			Totalcash =  ObscuredPrefs.GetInt ("Cash");
		}
        ThisGameCash = Totalcash; 


    }
	

	void Update ()
    {
        cash_t.text = string.Empty+Totalcash;
            
		ObscuredPrefs.SetInt ("Cash", Totalcash);

    }

    void onDisable ()
    {

    }
}
