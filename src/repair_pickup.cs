/*
 * Acts as a repair pickup that switches itself off on any trigger contact. When the contact is
 * named body_collider, it sets a shared flag, counts the pickup and plays a sound. Update grants
 * the "Pickups1" achievement on each frame once this instance's count reaches 10.
 */
using UnityEngine;

public class repair_pickup : MonoBehaviour {

    private playercontroller pc;

    public static bool repair_pickupBool;
   private Soundmanager sound_manager;

    private int repairPickup;
	// Use this for initialization
    void Awake()
    {
        pc = new playercontroller();
        // Awake needs an object tagged soundManager that has a Soundmanager component.
        sound_manager = GameObject.FindGameObjectWithTag("soundManager").GetComponent<Soundmanager>();
    }

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if (repairPickup >= 10)
        {
            Achievement_manager.Instance.EarnedAcheivments("Pickups1");
        }

	}

    void OnTriggerEnter(Collider other)
    {
        if (other.collider.gameObject.name == "body_collider")
        {
            repair_pickupBool = true;
            repairPickup++;

            sound_manager.RepairToolPickup();
        }

        else
        {
            
        }
        // The pickup is hidden after any contact, not only after contact with the player.
        gameObject.SetActive(false);
    }
}
