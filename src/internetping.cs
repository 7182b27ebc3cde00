/*
 * Requests a web page once at Start and, when it finishes, stores in the static connectionStatus
 * whether it came back without an error.
 */
using UnityEngine;
using System.Collections;

public class internetping : MonoBehaviour {

    public static bool AllowFlag = false;
    WWW url_Ping;
    public static int AllowCount;
    public static bool connectionStatus;
	// Use this for initialization
	void Start () {

         url_Ping = new WWW("http://www.gamestudio.example/");
         StartCoroutine(waitPing(url_Ping));
	}

    IEnumerator waitPing(WWW url_Ping)
    {
        // Waits until the request completes; error stays null on success.
        yield return url_Ping;


        if (url_Ping.error != null)
        {
            connectionStatus = false;
            Debug.Log("GOOGLE");
        }
        
        else
        {
            connectionStatus = true;
           Debug.Log("GOOGLE+");
        }
    }
}
