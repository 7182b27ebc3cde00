/*
 * Moves an AI car sideways between the lane x positions in NewAIGenerator.xpos. Each FixedUpdate
 * casts 5-unit rays sideways and diagonally from points near the front, middle and rear of the
 * body mesh bounds, and any hit sets ray_left or ray_rigth. Those flags cancel a move in progress
 * and block a new one. Once time passes a random 20–40 second limit with both flags clear, a
 * target lane is picked from the current x. The car then moves toward it until it arrives or a ray
 * hits, and time restarts.
 */
using UnityEngine;
using System.Collections;

public class sideways_lerp : MonoBehaviour {

	public float time;
	public float hittime;
	public float temp_speed;


	public bool ray_left;
	public bool ray_rigth;



	int lane;


	private float timestartedLerping;
	
	public float timeTakenDuringLerp = 1f;
	
	RaycastHit left;
	RaycastHit right;
	public float distanceToMove = 10f;

	public GameObject Body;
	MeshRenderer ai_mesh;

	// Use this for initialization

	void Start () {

		// The car needs a child named "body" with a MeshRenderer; its world-space bounds set how
		// far from the centre the ray origins sit.
		ai_mesh = this.gameObject.transform.FindChild ("body").GetComponent<MeshRenderer> ();

		 // Each car waits its own random 20 to 40 seconds before its first lane change and after
		 // each one.
		 time_lmt = Random.Range(20.0f,40f);

	}
	private float time_lmt;
	public bool lerp = false;

    void FixedUpdate()
    {
        time += Time.deltaTime;


        // The origin sits 0.5 units inside the left edge of the mesh bounds. For example, a width
        // of 2 puts it 0.5 units left of the centre.
        Vector3 ray_origin = new Vector3((transform.position.x - ((ai_mesh.bounds.size.x / 2) - 0.5f)), transform.position.y, transform.position.z);

        Debug.DrawRay(ray_origin, -Vector3.right, Color.black);
        if (Physics.Raycast(transform.position, -Vector3.right, out left, 5f))
        {
            // A hit only ever sets a flag; a miss never clears it. Both flags are cleared solely
            // by the hittime timeout below.
            if (left.collider.gameObject)
                ray_left = true;

        }
        ray_origin = new Vector3((transform.position.x - ((ai_mesh.bounds.size.x / 2) - 0.5f)), transform.position.y, transform.position.z + (ai_mesh.bounds.size.z / 2));


        Debug.DrawRay(ray_origin, -Vector3.right, Color.black);
        if (Physics.Raycast(ray_origin, -Vector3.right, out left, 5f))
        {
            if (left.collider.gameObject)
                ray_left = true;

        }

        ray_origin = new Vector3((transform.position.x + ((ai_mesh.bounds.size.x / 2) - 0.5f)), transform.position.y, transform.position.z + (ai_mesh.bounds.size.z / 2));

        Debug.DrawRay(ray_origin, Vector3.right, Color.black);
        if (Physics.Raycast(ray_origin, Vector3.right, out right, 5f))
        {
            if (right.collider.gameObject)
                ray_rigth = true;

        }


        ray_origin = new Vector3((transform.position.x - ((ai_mesh.bounds.size.x / 2) - 0.5f)), transform.position.y, transform.position.z + (ai_mesh.bounds.size.z / 2));

        Debug.DrawRay(ray_origin, (-Vector3.right + transform.forward) / 2, Color.black);
        if (Physics.Raycast(ray_origin, (-Vector3.right + transform.forward) / 2, out left, 5f))
        {
            if (left.collider.gameObject)
                ray_left = true;

        }
        ray_origin = new Vector3((transform.position.x + ((ai_mesh.bounds.size.x / 2) - 0.5f)), transform.position.y, transform.position.z + (ai_mesh.bounds.size.z / 2));

        Debug.DrawRay(ray_origin, (Vector3.right + transform.forward) / 2, Color.black);
        if (Physics.Raycast(ray_origin, (Vector3.right + transform.forward) / 2, out right, 5f))
        {
            if (right.collider.gameObject)
                ray_rigth = true;

        }

        //============================behind

        ray_origin = new Vector3((transform.position.x - ((ai_mesh.bounds.size.x / 2) - 0.2f)), transform.position.y, transform.position.z - ((ai_mesh.bounds.size.z / 2) - 0.2f));

        Debug.DrawRay(ray_origin, (-Vector3.right - transform.forward) / 2, Color.black);
        if (Physics.Raycast(ray_origin, (-Vector3.right - transform.forward) / 2, out left, 5f))
        {
            if (left.collider.gameObject)
                ray_left = true;

        }

		ray_origin = new Vector3((transform.position.x + ((ai_mesh.bounds.size.x / 2) - 0.2f)), transform.position.y, transform.position.z - ((ai_mesh.bounds.size.z / 2) - 0.2f));
		
		Debug.DrawRay(ray_origin, (Vector3.right), Color.black);
		if (Physics.Raycast(ray_origin, (Vector3.right), out right, 5f))
		{
			if (right.collider.gameObject)
				ray_rigth = true;
			
		}
        ray_origin = new Vector3((transform.position.x - ((ai_mesh.bounds.size.x / 2) - 0.2f)), transform.position.y, transform.position.z - ((ai_mesh.bounds.size.z / 2) - 0.2f));

        Debug.DrawRay(ray_origin, (- Vector3.right), Color.black);
        if (Physics.Raycast(ray_origin, (-Vector3.right), out left, 5f))
        {
            if (left.collider.gameObject)
                ray_left = true;

        }

		ray_origin = new Vector3((transform.position.x + ((ai_mesh.bounds.size.x / 2) - 0.2f)), transform.position.y, transform.position.z - ((ai_mesh.bounds.size.z / 2) - 0.2f));
		
		Debug.DrawRay(ray_origin, (Vector3.right - transform.forward) / 2, Color.black);
		if (Physics.Raycast(ray_origin, (Vector3.right - transform.forward) / 2, out right, 5f))
		{
			if (right.collider.gameObject)
				ray_rigth = true;
			
		}


       



		ray_origin = new Vector3((transform.position.x + ((ai_mesh.bounds.size.x / 2) - 0.5f)), transform.position.y, transform.position.z);
		
		Debug.DrawRay(ray_origin, Vector3.right, Color.black);
		if (Physics.Raycast(transform.position, Vector3.right, out right, 5f))
		{
			if (right.collider.gameObject)
				ray_rigth = true;
			
		}
		// Any detected neighbour aborts a lane move that is under way, leaving the car between
		// lanes.
		if (ray_rigth || ray_left) {
			if(lerp){
				lerp=false;
			}
		} 
		if(ray_rigth || ray_left){
			// While blocked past the time limit, hittime accumulates. After more than 5 seconds
			// both flags are cleared so a change can be tried again, though the next frame's rays
			// may set them straight back.
			if(time>time_lmt){

				if(lerp){
					lerp=false;
				}
				hittime += Time.deltaTime;
				if(hittime > 5.0f){
					ray_rigth =false;
					ray_left = false;
					hittime=0.0f;
				}
			
			}
		}
       
	    
        
        // Lane choice by current x: at or left of xpos[0] gives 1, up to xpos[1] gives a random 0
        // or 2, up to xpos[2] gives 3, and up to xpos[3] gives 2. Random.Range(0, 3) returns 0, 1
        // or 2, and the loop rejects 1. Beyond xpos[3], lane keeps its previous value.
        if(time>time_lmt && !ray_left&&!ray_rigth)
        {
			if (transform.position.x <= NewAIGenerator.xpos[0])
			{
				lane = 1;
				
			}
            else if(transform.position.x >  NewAIGenerator.xpos[0] && transform.position.x <= NewAIGenerator.xpos[1])
            {
                do
                {
                    lane = Random.Range(0, 3);
                 
                }
                while(lane == 1);
				
			}

           else if (transform.position.x > NewAIGenerator.xpos[1] && transform.position.x <= NewAIGenerator.xpos[2])
            {
				lane = 3;




			}

			else if (transform.position.x > NewAIGenerator.xpos[2] && transform.position.x <= NewAIGenerator.xpos[3])
			{
				lane = 2;


				
				
			}
            

            timestartedLerping = 0;


            lerp = true;


        }
        
        
		if (lerp)
		{


		// Only x changes toward the target. MoveTowards covers at most 2 units per second without
		// overshooting, so a 3-unit gap takes 1.5 seconds.
		lerppos = new Vector3(NewAIGenerator.xpos[lane],transform.position.y,transform.position.z);
			transform.position = Vector3.MoveTowards(transform.position, lerppos, 2 * Time.deltaTime); 
		
		
		
				
				
			// Exact equality works because MoveTowards lands exactly on the target. Resetting time
			// makes the next change wait a full time_lmt again.
			if (transform.position == lerppos || ray_left || ray_rigth)
			{
				lerp = false;
				time = 0;
			}
				

		}



	}

	Vector3 lerppos;
	/// <summary>
	/// Run as a coroutine, this ends a lane move and restarts the timer one second later.
	/// </summary>
	IEnumerator stop()
	{
		yield return new WaitForSeconds (1f);
		lerp = false;
		time = 0;

	}
}
