/*
 * Keeps one fuel-box pickup in play ahead of the player by recycling it instead of spawning more.
 * Start sets four lane x positions and finds the Player-tagged object. FuelBox_Initialize then
 * instantiates F_Box 500 units ahead of the player in a random lane and adds it to fbox. Update
 * checks the first entry of fbox each frame, and once something deactivates it, FuelBox_Reposition
 * moves it into a random lane ahead of the player and reactivates it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class fuelBox_generator : MonoBehaviour {

    public GameObject F_Box;
    private float[] xpos;
    private int totalno_fuelTanks;
    private int current_fuelTanks;
    public GameObject zLengthCalculator;
    private float Zpos;
    private GameObject temp_Obj;
    public float Zlength;
    private int mul;
    public List<GameObject> fbox;
    private float tie;
    private float timelmt;
    private bool spawn_once;

    public GameObject otherpickup;

    void Start()
    {
        // Lane centres are 4 units apart. Indexes come from the integer Random.Range(0, 4), which
        // excludes 4, so they stay within 0 to 3.
        xpos = new float[4];
        xpos[0] = -6;
        xpos[1] = -2;
        xpos[2] = 2;
        xpos[3] = 6;
        mul = 15;
        totalno_fuelTanks = 3;
        current_fuelTanks = 0;
        tie = 0f;
        timelmt = 10f;
        // This must run before FuelBox_Initialize, because both spawn and respawn z are measured
        // from this player's position.
        pc = GameObject.FindGameObjectWithTag("Player").gameObject;
        FuelBox_Initialize();
    }

    void Update()
    {
        if (fbox[0].activeInHierarchy == false)
        {
            FuelBox_Reposition();
        }
    }
    private void FuelBox_Initialize()
    {
        int x = Random.Range(0, 4);

        // This is called only from Start, where the counter is 0, so exactly one box is made here.
        if (current_fuelTanks < totalno_fuelTanks)
        {
            if (current_fuelTanks == 0)
            {
                temp_Obj = Instantiate(F_Box, new Vector3(xpos[x],
                                     F_Box.transform.position.y,
                                     pc.transform.position.z + 500),
                                     F_Box.transform.rotation) as GameObject;
                fbox.Add(temp_Obj);
            }
            else
            {
                temp_Obj = Instantiate(F_Box, new Vector3(xpos[x],
                                                    F_Box.transform.position.y,
                                                     pc.transform.position.z + 500),
                                                     F_Box.transform.rotation) as GameObject;
                fbox.Add(temp_Obj);
            }
            mul = mul + 15;
            current_fuelTanks++;
        }
    }
    int lane;
    GameObject pc;

    private void FuelBox_Reposition()
    {
        lane = Random.Range(0, 4);
        for (int i = 0; i < fbox.Count; i++)
        {
            if (fbox[0].activeInHierarchy == false)
            {
                Zlength = pc.transform.position.z +250;
                mul = mul + 15;
                fbox[0].transform.position = new Vector3(xpos[lane],
                                                     fbox[0].transform.position.y,
                                                     pc.transform.position.z + Random.Range(250, 575));
                fbox[0].SetActive(true);
            }
        }
    }

    private IEnumerator Timer()
    {
        yield return new WaitForSeconds(5);
    }
}
