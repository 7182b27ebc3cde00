/*
 * Drives a fuel gauge image whose fillAmount runs from 1 (full) to 0 (empty), draining it at the
 * static rate fulecoms. Other scripts talk to it through static flags: fl adds one pickup's worth
 * of fuel and saveme_fl refills completely. playercontroller.fuelEmpty_bool is raised when the
 * gauge hits zero and cleared by a full refill. Below a quarter tank, a tagged text object is
 * shown and its renderer blinked by a coroutine.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class fuel : MonoBehaviour
{
    private Rect fuelrec;
    public Image fuelimg;

    private Color fuelcolor;
    private float time;
    private float timelmt;
    private float t;
    private float lerptime = 1f;
    private float manualTimelmt;
    private float manual;
    /// <summary>
    /// Drain rate in fill units per second, shared by every instance because it is static.
    /// </summary>
    public static float fulecoms;
    public float fel;
    public Button btton;
   
    public static bool fl;
    public static bool saveme_fl;
    /// <summary>
    /// True while DoBlinks runs, so Update starts only one blink sequence at a time.
    /// </summary>
    private bool co_bool;

    //To blink the text of fuel-Bools-;
    public GameObject fuel_text;
    private MeshRenderer fuel_txtmr;

    void Awake()
    {
        manual = 0;
    }

    void OnEnable()
    {
    }

    // Use this for initialization
    void Start()
    {
        manualTimelmt = 14.00f;
        fuel_text = GameObject.FindGameObjectWithTag("fuel_txt").gameObject;
        fuel_txtmr = fuel_text.transform.GetComponent<MeshRenderer>();
        fuelimg.fillAmount = 1;
        timelmt = 0.8f;
        playercontroller.fuelEmpty_bool = false;
        saveme_fl = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Frame counter; draining starts once it passes manualTimelmt (14), and fueltime resets
        // it.
        manual += 1;
        if (fuelimg.fillAmount <= 0)
        {
            fuelimg.fillAmount = 0;
            playercontroller.fuelEmpty_bool = true;
        }
        if (fuelimg.fillAmount <= 0.25f && co_bool == false)
        {
            fuel_text.SetActive(true);
            StartCoroutine(DoBlinks());
            co_bool=true;
        }
        if (fuel_text && fuelimg.fillAmount > 0.25f)
        {
            fuel_text.SetActive(false);
        }

        if (fl == true)
        {
            if (fuelimg.fillAmount < 1)
            {
                // Each pickup adds 0.14 of a full tank, e.g. 0.30 becomes 0.44.
                fuelimg.fillAmount += 0.14f;
            }
            fl = false;
        }
        if (saveme_fl == true)
        {
            fuelimg.fillAmount = 1;
            saveme_fl = false;
            playercontroller.fuelEmpty_bool = false;
        }


        time += Time.deltaTime;
        if (manual > manualTimelmt)
        {
            if (fuelimg.fillAmount > 0)
            {
                // Example: with fulecoms 0.05, a full tank takes about 20 seconds of draining.
                fuelimg.fillAmount -= Time.deltaTime * fulecoms;
            }
            StartCoroutine(fueltime());
        }

    }

    IEnumerator fueltime()
    {

        yield return new WaitForSeconds(0.01f);
        time = 0;
        manual = 0;
    }

    public void Refil()
    {
        fuelimg.fillAmount = 1;
    }
    /// <summary>
    /// Toggles the renderer every half second and ends hidden after two seconds, then clears
    /// co_bool so Update can start another round if fuel is still low.
    /// </summary>
    IEnumerator DoBlinks()
    {
        fuel_txtmr.enabled = false;
        yield return new WaitForSeconds(0.5F);
        fuel_txtmr.enabled = true;
        yield return new WaitForSeconds(0.5F);
        fuel_txtmr.enabled = false;
        yield return new WaitForSeconds(0.5F);
        fuel_txtmr.enabled = true;
        yield return new WaitForSeconds(0.5F);
        fuel_txtmr.enabled = false;
        co_bool = false;
    }
    public void FuelDefaultvalue()
    {
        fuelimg.fillAmount = 1;
        timelmt = 0.8f;
        playercontroller.fuelEmpty_bool = false;
    }
}
