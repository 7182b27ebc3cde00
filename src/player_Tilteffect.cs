using UnityEngine;

/// <summary>
/// Both callbacks are empty, so attaching this component does nothing.
/// </summary>
public class player_Tilteffect : MonoBehaviour {



	// Use this for initialization
	void Start ()
	{
	 
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
