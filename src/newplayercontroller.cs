/*
 * Moves four wheel objects forward each frame along their own facing at speed. Vertical input
 * eases speed toward maxspeed or toward zero. Horizontal input rotates only the two front wheels
 * by turning degrees per frame.
 */
using UnityEngine;

public class newplayercontroller : MonoBehaviour 
{

	public GameObject front_left, front_right, back_left, back_right;
	public float speed;
	public float acceleration;
	public float maxspeed;
	public float minspeed;
	public float turning;

	public GameObject body;
		
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Each wheel moves along its own forward, so steered front wheels travel in a different
		// direction from the back wheels.
		back_left.transform.position += back_left.transform.forward * speed * Time.deltaTime;
		back_right.transform.position += back_right.transform.forward * speed * Time.deltaTime;
		front_left.transform.position += front_left.transform.forward * speed * Time.deltaTime;
		front_right.transform.position += front_right.transform.forward * speed * Time.deltaTime;
		


		// Input must be exactly 1 or -1. The Lerp closes a fraction acceleration of the gap each
		// frame. For example, speed 0, maxspeed 20 and acceleration 0.1 give 2, then 3.8.
		if (Input.GetAxis ("Vertical") == 1) 
		{
			speed = Mathf.Lerp (speed , maxspeed, acceleration);
		}
		if (Input.GetAxis ("Vertical") == -1) 
		{
			speed = Mathf.Lerp (speed , 0, acceleration);
		}
		if (Input.GetAxis ("Horizontal") > 0)
		{
			front_left.transform.Rotate (Vector3.up * turning);
			front_right.transform.Rotate (Vector3.up * turning);

		}
		if (Input.GetAxis ("Horizontal") < 0)
		{
			front_left.transform.Rotate (-Vector3.up * turning);
			front_right.transform.Rotate (-Vector3.up * turning);
		}
	}
}
