/*
 * Moves an AI car to a neighbouring lane at random intervals when nothing is beside it. Each frame
 * it raycasts 5 units left and right against LM. Once its timer passes a 20 to 30 second limit
 * with both sides clear, it picks a target lane from NewAIGenerator.xpos based on its current x
 * and slides there. After arriving, lerpstop waits 0.3 s, then clears sideways and draws a new
 * limit.
 */
using UnityEngine;
using System.Collections;

public class lerp_sidewards : MonoBehaviour {
    public bool sideways;
    public float time;
    private Vector3 newpos;
    private int lane;
    private bool ray_right;
    private bool ray_left;
    private bool cal_newpos;
    private float timelmt;
    public LayerMask LM;
    private float aispeed;
    private float tempspeed;
    private float xlegn;
	// Use this for initialization
	void Start () {
        // The float overload of Random.Range is used here, so any limit from 20 to 30 seconds,
        // inclusive, is possible.
        timelmt = Random.Range(20.0f, 30);

        aispeed = GameObject.FindGameObjectWithTag("AI").GetComponent<AIMovement>().AIspeed;
        xlegn = GameObject.FindGameObjectWithTag("AI").GetComponent<AIMovement>().xlen;
	}
	
	// Update is called once per frame
	void Update () {
        time += Time.deltaTime;
        Vector3 left1 = transform.TransformDirection(Vector3.left);
        Debug.DrawRay(transform.position, left1, Color.black);
        RaycastHit hit;
        Vector3 right1 = transform.TransformDirection(Vector3.right);
        Debug.DrawRay(transform.position, right1, Color.black);
        // Only colliders on layers in LM within 5 units count as blocking the left side.
        if (Physics.Raycast(transform.position, left1, out hit, 5f, LM))
        {
            if (hit.collider.gameObject)
            {
                ray_left = true;
                Debug.Log("Raycasting:" + hit.collider.gameObject.name);
                

            }
        }
        else
        {
            ray_left = false;
        }

        RaycastHit hit2;

        if (Physics.Raycast(transform.position, right1, out hit2, 5f, LM))
        {
            if (hit2.collider.gameObject)
            {
                Debug.Log("Right-raycating");
                ray_right = true;
                Debug.Log("Raycasting-right:" + hit2.collider.gameObject.name);
               
            }
        }
        else
        {
            ray_right = false;
        }


        // While the car is between lanes, its x matches no entry, so lane keeps its earlier value
        // and only sideways is set again.
        if (time > timelmt && ray_left ==false && ray_right ==false)
        {
            // This uses exact float equality, so the car must sit exactly on a lane x, which the
            // snap on arrival guarantees. Lane 0 always goes to 1, and lane 3 always goes to 2.
            if (transform.position.x == NewAIGenerator.xpos[0])
            {
                lane = 1;
            }
            else if (transform.position.x == NewAIGenerator.xpos[1])
            {
                do
                {
                    // Range(0, 3) yields 0, 1 or 2, and the loop rejects 1, so the car moves to 0
                    // or 2.
                    lane = Random.Range(0, 3);
                }
                while (lane == 1);
            }

            else if (transform.position.x == NewAIGenerator.xpos[2])
            {
                do
                {
                    // Range(1, 4) yields 1, 2 or 3, and the loop rejects 2, so the car moves to 1
                    // or 3.
                    lane = Random.Range(1, 4);
                }
                while (lane == 2);
            }

            else if (transform.position.x == NewAIGenerator.xpos[3])
            {

                    lane = 2;
            }
            sideways = true;
        }

        if (sideways == true)
        {
                tempspeed = aispeed;

                       // The target is rebuilt every frame, so only x is steered while y and z
                       // follow the car's current values.
                       newpos = new Vector3(NewAIGenerator.xpos[lane], transform.localPosition.y, transform.localPosition.z);
                if (transform.position != newpos)
                {
                    // Moves at most 2 units per second toward the lane centre.
                    transform.position = Vector3.MoveTowards(transform.position, newpos, 2 * Time.deltaTime);
                }
                if (transform.position == newpos)
                {
                    //== is approximate: set the car exactly in its lane, which the lane checks above compare with
                    transform.position = newpos;
                    time = 0f;
                    // sideways stays true until the coroutine ends, so this branch can start
                    // another lerpstop each frame during those 0.3 s. Each one clears sideways and
                    // redraws timelmt.
                    StartCoroutine(lerpstop());
                }
        }
    }
   

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject)
        {
        }
    }

    /// <summary>
    /// Ends a lane change, resetting the timer and drawing a fresh 20 to 30 second limit before the
    /// next one.
    /// </summary>
    IEnumerator lerpstop()
    {
        yield return new WaitForSeconds(.3f);
        sideways = false;
        time = 0f;

  
        timelmt = Random.Range(20.0f, 30);


        cal_newpos = false;
    }
}
