using UnityEngine;
using System.Collections;

public class internetping : MonoBehaviour {

    public static bool AllowFlag = false;
    WWW url_Submission;
    public static int AllowCount;
    public static bool connectionStatus;
	// Use this for initialization
	void Start () {

         url_Submission = new WWW("http://www.gamestudio.example/");
         StartCoroutine(waitSubmission(url_Submission));
	}

    IEnumerator waitSubmission(WWW url_Submission)
    {
        yield return url_Submission;


        if (url_Submission.error != null)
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
