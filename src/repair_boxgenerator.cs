/*
 * Places a repair box on one of four lanes ahead of the player and later brings back any box that
 * has been switched off. Repairbox_Initialize clones the prefab at the player's z plus 600,
 * records it in Repairbox_list and the static repairbox_clone, and marks a box as active. Update
 * counts time only while another script sets reposTime_atv. Once 10 seconds pass,
 * Repairbox_Reposition moves every inactive box to 350 ahead of the player and re-enables it.
 * Start must run before either method, because it fills the lane table and reads the player from
 * ap.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class repair_boxgenerator : MonoBehaviour {

    public GameObject repair_box;
    public GameObject ZLengthCalculator;

    private float[] xpos;
    private float Zlength;

    private int totalno_repairbox;
    private int current_repairbox;

    private GameObject temp_obj;
    public List<GameObject> Repairbox_list;

    private int pos;

    private float time, timelmt;

    private bool spawn_once;

    public static GameObject repairbox_clone;

    public GameObject pc;
    public bool repairbox_active;
    public bool reposTime_atv;

    public activate_player ap;

    void Awake()
    {


    }
	// Use this for initialization
	void Start () {

        // Lane x positions; Random.Range(0, 4) picks an index from 0 to 3.
        xpos = new float[4];

        xpos[0] = -6f;
        xpos[1] = -2f;
        xpos[2] = 2f;
        xpos[3] = 6f;

        totalno_repairbox = 1;
        current_repairbox = 0;
        pos = 20;

        time = 0;
        timelmt = 10f;
        // ap must be assigned before Start, since the player object is read through it.
        pc = ap.player.gameObject;

        repairbox_active = false;
        reposTime_atv = false;
	}
	
	// Update is called once per frame
	void Update () {
        if(reposTime_atv)
        {
            time += Time.deltaTime;
        }
        // The timer and flag reset even when no box exists yet, so reposTime_atv must be set again
        // to start another countdown.
        if(time>timelmt)
        {
            if (repairbox_active)
            {
                Repairbox_Reposition();
            }

            time = 0;
            reposTime_atv = false;
        }

        
        
	}

    public  void Repairbox_Initialize()
    {
      


        int ran_pos1 = Random.Range(0, 4);
        // With totalno_repairbox at 1, only the first call spawns a box and later calls do
        // nothing.
        if (current_repairbox < totalno_repairbox)
        {
            if(current_repairbox == 0)
            {
                temp_obj = Instantiate(repair_box, new Vector3(xpos[ran_pos1],repair_box.transform.position.y, pc.transform.position.z + 600f), repair_box.transform.rotation) as GameObject;
                Repairbox_list.Add(temp_obj);
            }
            
            else 
            {
             
                temp_obj = Instantiate(repair_box, new Vector3(xpos[ran_pos1],repair_box.transform.position.y, pc.transform.position.z+600f), repair_box.transform.rotation) as GameObject;
                Repairbox_list.Add(temp_obj);
            }
            pos += 20;
            current_repairbox += 1;
            repairbox_clone = temp_obj;
            repairbox_active = true;
        }
    }

    void Repairbox_Reposition()
    {
        // One lane is drawn per pass, so all boxes repositioned together share the same x.
        int ran_pos1 = Random.Range(0, 4);
        for (int i = 0; i < Repairbox_list.Count; i++)
        {
            if (!Repairbox_list[i].activeInHierarchy)
            {
                Zlength = pc.transform.position.z + 350f;
                pos += 20;
                Repairbox_list[i].transform.position = new Vector3(xpos[ran_pos1], Repairbox_list[i].transform.position.y, Zlength);
                Repairbox_list[i].SetActive(true);
            }
        }

    }

    /// <summary>
    /// After 5 seconds this spawns a box, then stops every coroutine on this component.
    /// </summary>
    IEnumerator Timer()
    {
        yield return new WaitForSeconds(5f);
        Repairbox_Initialize();
        StopAllCoroutines();
        
    }
  

}
