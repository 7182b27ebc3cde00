/*
 * Handles a fuel canister. When the player's body_collider enters its trigger, it sets fuel.fl so
 * the gauge gains fuel, plays a sound, counts the pickup and hides itself. Update reports
 * achievements while this object's count is at least 10 or the stored total is at least 100.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class fuelPickUp : MonoBehaviour
{
    private Soundmanager sound_manager;
    private int fuelPickUps;
    private float totalFuelPickups;
    // Use this for initialization
    void Start()
    {
        sound_manager = GameObject.FindGameObjectWithTag("soundManager").GetComponent<Soundmanager>();
        totalFuelPickups = ObscuredPrefs.GetFloat("TotalFuelPickup");
    }

    // Update is called once per frame
    void Update()
    {
        if (fuelPickUps >= 10)
        {
            Achievement_manager.Instance.EarnedAcheivments("Pickups");
        }

        if (totalFuelPickups >= 100)
        {
            Achievement_manager.Instance.EarnedAcheivments("Pickups2");
        }
    }

    void OnTriggerEnter(Collider other)
    {

        if (other.collider.gameObject.name == "body_collider")
        {
            fuel.fl = true;
            sound_manager.fuelplayPickUpSound();
            fuelPickUps++;
            totalFuelPickups++;
            // The running total is written through ObscuredPrefs and saved immediately, so it
            // persists across sessions.
            ObscuredPrefs.SetFloat("TotalFuelPickup",totalFuelPickups);
            ObscuredPrefs.Save();
            gameObject.SetActive(false);
        }
        if (other.gameObject.tag == "cube")
        {
            gameObject.SetActive(false);
        }
      
    }

    void OnTriggerExit(Collider other)
    {

    }
}
