using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
public class playercontroller : MonoBehaviour
{

    public float defaultspeed;
    public float speed;
    public float accelrattion;
    public float animation;
    public float speedtime;
    public float s_timeLimit;
    public float Cooldowntime;
    public float TopSpeed;
    public float sideways_tltingale;
    public float[] sideways_tiltingspeed;
    public List<GameObject> WheelsRotation;
    public static GameObject evnobj, fstobj;
    public GameObject btn_gj;
    public MeshRenderer mr;
    public float fordir, siddir;

    public Texture[] player_materialsTex;
    public int met;
    public GameObject partical_effect;
    public GameObject topspeed_mesh;

    private Rigidbody rigbody;
    private Vector3 tilt;
    public bool accl_btn;
    public bool touch_disabled;
    public bool crack;
    public bool btn_accdwn;
    public bool btn_brkdwn;
    public bool settinglastpos_once;
    public bool settingacidentlastpos_once;
    public static float input_accl;
    public static bool fuelEmpty_bool;
    public GameObject bus_body;
    private Vector3 touchdeltapos;
    public int cnt;
    private Vector3 collisionDirection;
    private Vector3 collisionPoint;
    public bool sides;
    public MeshRenderer[] go;
    private SpriteRenderer Ai_shadow_ren;

    private GameObject othergameobj;
    private GameObject bonus_collider;
    private GameObject box_collider;
    private GameObject tempotherobj;
    private AIMovement ai;

    public static bool horn_bool;
    public static bool horn_button;
    public static bool horn_boollerp;

    private RaycastHit hit;
   
    private fuel fel;
    private repair_pickup rep;
    private damagemeter damgmter;
    private Image imgfillamount;

    private Vector3 lastposition;
    private Vector3 Topspeed_lastposition;
    private Vector3 accidentlastposition;
    public float dis;
    private float banner_x;

    public Image glass_crack;
    private float glass_alpha;
    private float crackpercentage;
    private Soundmanager sound_manger;
    public ui UI;
    private bool saveme_once;
    private bool co_bool;
    public pause_menuspt pause;

    public float achievDis;
    public float TotalGameDis;
    public float RedDoubleTotalDis;
    public float BrownBusTotal;
    public float accedintDis;

    private float RideCount;
    private float CrashCount;
    private float night_mode;
    private GameObject achievmentbar;
    private bool gameover_vis;

    public activate_player player_activate;
	// Use this for initialization
   private void Awake()
    {
        sound_manger = GameObject.FindGameObjectWithTag("soundManager").GetComponent<Soundmanager>();
        RideCount = ObscuredPrefs.GetFloat("TotalRideCount");
        CrashCount = ObscuredPrefs.GetFloat("TotalCrahCount");
        TotalGameDis = ObscuredPrefs.GetFloat("TotalDis");
        night_mode = ObscuredPrefs.GetFloat("NightModeCount");
        RedDoubleTotalDis = ObscuredPrefs.GetFloat("RedDBusDis");
        BrownBusTotal = ObscuredPrefs.GetFloat("BrownBusDis");
        UI.gameover = false;
        gameover_vis = false;
    }
    private void OnEnable()
    {
        fel = GameObject.FindGameObjectWithTag("fuel").GetComponent<fuel>();
        damgmter = new damagemeter();
        imgfillamount =  damgmter.damageimg;
        ai = new AIMovement();
    }

     void Start()
     {
             rigbody = player_activate.player.GetComponent<Rigidbody>();
             rigbody.freezeRotation = true;
             lastposition = transform.position;
             speedtime = 0;
             Cooldowntime = 0;
             s_timeLimit = 0.12f;
             SetplayerTexture();
             cnt = 0;
             sides = false;
             partical_effect.SetActive(false);
             topspeed_mesh.SetActive(false);
             glass_alpha = glass_crack.color.a;
             glass_alpha = 0f;
             glass_crack.color = new Color(glass_crack.color.r, glass_crack.color.g, glass_crack.color.b, glass_alpha);
             crackpercentage = 0.5f;
             co_bool = false;
             RideCount++;
             ObscuredPrefs.SetFloat("TotalRideCount", RideCount);
            ObscuredPrefs.Save();
             if (Application.loadedLevelName == "night_car")
             {
                 night_mode++;
                 ObscuredPrefs.SetFloat("NightModeCount", night_mode);
                 ObscuredPrefs.Save();
             }

     }


    // Update is called once per frame
     void Update()
     {
        sound_manger.BusEngine_sound.pitch = speed / TopSpeed;
        if (!settingacidentlastpos_once)
        {
            accidentlastposition = transform.position;
            settingacidentlastpos_once = true;
        }
         
        if (accedintDis >= 4000f)
        {
            Achievement_manager.Instance.EarnedAcheivments("Distance");
        }
        if (accedintDis >= 10000f)
        {
            Achievement_manager.Instance.EarnedAcheivments("Distance4");
        }

        if (Application.loadedLevelName == "car" && achievDis >= 5000)
        {
            //get achievments task1
            Achievement_manager.Instance.EarnedAcheivments("Topspeed");
        }

        if (Application.loadedLevelName == "night_car" && achievDis >= 3000f)
        {
            //get achievments task2
            Achievement_manager.Instance.EarnedAcheivments("Topspeed1");

        }

        if (dis >= 10000)
        {
            //get achievments task3
            Achievement_manager.Instance.EarnedAcheivments("Distance1");
        }

        if (TotalGameDis >= 50000f)
        {
            //get achievments task4
            Achievement_manager.Instance.EarnedAcheivments("Distance2");
        }

        if (TotalGameDis >= 1000000f)
        {
            //get achievments task5

            Achievement_manager.Instance.EarnedAcheivments("Distance3");
        }

        if (GameObject.FindGameObjectWithTag("Player").name == "Bus_Lvl_003")
        {
            //get achievments task6

            Achievement_manager.Instance.EarnedAcheivments("Green Bus");

        }

        if (GameObject.FindGameObjectWithTag("Player").name == "Bus_Lvl_004")
        {
            //get achievments task7
            Achievement_manager.Instance.EarnedAcheivments("Mini Devil");

        }

        if (RedDoubleTotalDis >= 50000f)
        {
            Achievement_manager.Instance.EarnedAcheivments("Buses Unlock4");
        }

        if (GameObject.FindGameObjectWithTag("Player").name == "Bus_Lvl_005")
        {
            //achievments task9
            Achievement_manager.Instance.EarnedAcheivments("Redbus");

        }

        if (GameObject.FindGameObjectWithTag("Player").name == "Bus_Lvl_006")
        {
            //get achievments task10
            Achievement_manager.Instance.EarnedAcheivments("Expresso");


        }

        if (BrownBusTotal >= 75000f)
        {
            Achievement_manager.Instance.EarnedAcheivments("Buses Unlock5");
            Debug.Log("Bus-6:"+BrownBusTotal);
        }

        if (RideCount >= 50f)
        {
            Achievement_manager.Instance.EarnedAcheivments("Bus Rides");
        }

        if (CrashCount >= 20f)
        {
            Achievement_manager.Instance.EarnedAcheivments("Crash");
        }
        if(night_mode >= 20f)
        {
            Achievement_manager.Instance.EarnedAcheivments("Time in a Day");
        }
        if(UI.saveme_obj.activeInHierarchy)
        {
            Time.timeScale = 0f;
        }
        if(!UI.saveme_obj.activeInHierarchy && pause.pause_vis)
        {
            Time.timeScale = 1f;
        }
        if (crack)
        {
            if(glass_alpha<crackpercentage)
            {
                glass_alpha = crackpercentage;
                glass_crack.color = new Color(glass_crack.color.r, glass_crack.color.g, glass_crack.color.b, glass_alpha);
            }

            else
            {
                crack = false;
                if(met == 1)
                {
                    crackpercentage = 0.75f;
                }
                if (met == 2)
                {
                    crackpercentage = 1f;
                }
            }
        }

        if(met==0)
        {
            met = 0;
            partical_effect.SetActive(false);
            cnt = 0;
            glass_crack.color = new Color(glass_crack.color.r, glass_crack.color.g, glass_crack.color.b, 0f);
        }

        if(!ui.button)
        {
            dis = Vector3.Distance(lastposition, transform.position);
            if (speed >= TopSpeed && settinglastpos_once)
            {
                achievDis = Vector3.Distance(Topspeed_lastposition, transform.position);
            }
            if (settingacidentlastpos_once)
            {
                accedintDis = Vector3.Distance(accidentlastposition, transform.position);
            }
            else
            {
                accedintDis = 0f;
            }
        }
       
       

        if (speed >= defaultspeed && speed < 60f)
        {
            fuel.fulecoms = 0.1f;
        }
        if (speed >= 60f && speed < 120f)
        {
            fuel.fulecoms = 0.18f;
        }
        if (speed >= 120f)
        {
            fuel.fulecoms = 0.23f;
        }
       
         rigidbody.velocity = Vector3.zero;
         rigidbody.angularVelocity = Vector3.zero;

         if(sides)
         {
             StartCoroutine(DoBlinks(0.05f));
             sides = false;
         }

         if (cnt>=3 || fuelEmpty_bool)
         {
             if (!gameover_vis)
             {
                 Debug.Log("GAMEOVER IN PC");
                 gameover_vis = true;
                 if (!saveme_once)
                     StartCoroutine(SaveMe());
                 else
                     StartCoroutine(GameOver());
             }
             if (co_bool)
             {
                 if (!UI.saveme_bool && !UI.saveme_obj.activeInHierarchy)
                 {

                     s_timeLimit = 0.02f;
                     default_carspeed();
                     if (speed <= defaultspeed)
                     {
                         speed = 10f;
                     }

                     environmentloop.once = false;
                     environmentloop.parent_gameobj = false;
                     environmentloop.prt_obj = null;
                     environmentloop.count = 0;
                     //----Disable Green GameoverButton Intro Screen.
                     ui.button = true;
                     textmesh_enable.timebool = false;
                     fuelEmpty_bool = true;
                     gameover_vis = false;
                     cnt = 0;
                     co_bool = false;
                 }

                 else if (UI.saveme_bool && !UI.saveme_obj.activeInHierarchy)
                 {

                     met = 0;
                     cnt = 0;
                     SetplayerTexture();
                     fuel.saveme_fl = true;
                     speed = 10f;
                     textmesh_enable.timebool = false;
                     saveme_once = false;

                     damagemeter.saveme_dmgmet = true;
                     crackpercentage = 0.5f;
                     glass_alpha = 0f;
                     crack = false;
                     co_bool = false;
                     UI.saveme_bool = true;
                     fuelEmpty_bool = false;
                     gameover_vis = false;
                 }
             }
         }

        tilt = new Vector3(Input.acceleration.x, 0, 0);

         bus_body.transform.localRotation = Quaternion.Euler(input_accl * -2, 0, tilt.x * sideways_tltingale);

         Vector3 fwd = new Vector3(transform.position.x, transform.position.y, transform.position.z + (mr.bounds.size.z / 2));
         Debug.DrawRay(fwd, transform.forward, Color.black);
         if (Physics.Raycast(fwd, transform.forward, out hit, 10))
         {
             if (horn_bool && !horn_button)
             {

                 horn_button = true;
             }
         }
         if (horn_button)
         {
             horn_button = false;

         }

         if (repair_pickup.repair_pickupBool)
          {
              if (met <= 0)
              {
              }
              else
              {
                  met -= 1;
                  cnt -= 1;
              }
              SetplayerTexture();
              damagemeter.damgerepair_bool = true;
              repair_pickup.repair_pickupBool = false;
          }
          if (btn_accdwn)
          {
              input_accl += (0.05f + Time.deltaTime);
              if (input_accl > 1)
              {
                  input_accl = 1;
              }
          }
          if (btn_brkdwn)
          {
              input_accl -= (0.05f + Time.deltaTime);
              if (input_accl < -1)
              {
                  input_accl = -1;
              }
          }
       
         if (speed >= TopSpeed)
         {
             speed = TopSpeed;
             topspeed_mesh.SetActive(true);
             if (!settinglastpos_once)
             {
                 Topspeed_lastposition = transform.position;
                 settinglastpos_once = true;
             } 
             banner_x = topspeed_mesh.GetComponent<RectTransform>().offsetMin.x;
              if(banner_x<0)
              {
                  banner_x += 2f;
              }

              topspeed_mesh.GetComponent<RectTransform>().offsetMin = new Vector2(banner_x, 0f);
         
         }
         else
         {
             if (banner_x > -160f)
             {
                 banner_x -= 2f;
             }
             else
             {
                 topspeed_mesh.SetActive(false);
                 settinglastpos_once = false;
                 achievDis = 0f; 
             }

             topspeed_mesh.GetComponent<RectTransform>().offsetMin = new Vector2(banner_x, 0f);
         }

        

         if(!fuelEmpty_bool)
         {
              if (Input.GetAxis("Vertical") == 1 || input_accl == 1)
              {
                 acceleration();
                 accl_btn = true;
              }
              else if (Input.GetAxis("Vertical") == -1 || input_accl == -1)
              {
                  carbreaks();
              }
              else
              {
                  default_carspeed();
              }
         }
         if (touch_disabled)
         {
             if (input_accl > 0)
             {
                 input_accl -= (0.05f + Time.deltaTime);
                 if (input_accl <= 0)
                 {
                     input_accl = 0;

                 }
             }
             else if (input_accl < 0)
             {
                 input_accl += (0.05f + Time.deltaTime);
                 if (input_accl >= 0)
                 {
                     input_accl = 0;

                 }

             }
             if (input_accl == 0)
             {
                 touch_disabled = false;
             }
         }

         if (!fuelEmpty_bool)
         {

             if (Input.GetAxis("Horizontal") > 0)
             {

                 if (speed > 50f && speed < 100f)
                 {
                     transform.position = Vector3.Lerp(transform.position, transform.position + (Vector3.right / 2f) * (speed / sideways_tiltingspeed[1]), Time.deltaTime / 1.25f);
                 }
                 else if (speed > 100f)
                 {
                     transform.position = Vector3.Lerp(transform.position, transform.position + (Vector3.right / 2f) * (speed / sideways_tiltingspeed[2]), Time.deltaTime / 1.25f);
                 }
                 else
                 {
                     transform.position = Vector3.Lerp(transform.position, transform.position + (Vector3.right / 2f) * (speed / sideways_tiltingspeed[0]), Time.deltaTime / 1.25f);

                 }
             }
             else if (Input.GetAxis("Horizontal") < 0)
             {
                 if (speed >= 50f && speed < 100f)
                 {
                     transform.position = Vector3.Lerp(transform.position, transform.position + (Vector3.left / 2f) * (speed / sideways_tiltingspeed[1]), Time.deltaTime / 1.25f);
                 }
                 else if (speed > 100f)
                 {
                     transform.position = Vector3.Lerp(transform.position, transform.position + (Vector3.left / 2f) * (speed / sideways_tiltingspeed[2]), Time.deltaTime / 1.25f);
                 }
                 else
                 {

                     transform.position = Vector3.Lerp(transform.position, transform.position + (Vector3.left / 2f) * (speed / sideways_tiltingspeed[0]), Time.deltaTime / 1.25f);
                 }

             }
         }
         

         if (speed > 50f && speed < 100f)
         {
             transform.position = Vector3.Lerp(transform.position, transform.position + tilt / 2f * (speed / sideways_tiltingspeed[1]), Time.deltaTime / 1.25f);
             sideways_tltingale = -7f;
         }
         else if (speed > 100f)
         {
             transform.position = Vector3.Lerp(transform.position, transform.position + tilt / 2f * (speed / sideways_tiltingspeed[2]), Time.deltaTime / 1.25f);
             sideways_tltingale = -9f;
         }
         else
         {
             transform.position = Vector3.Lerp(transform.position, transform.position + tilt / 2f * (speed / sideways_tiltingspeed[0]), Time.deltaTime / 1.25f);
             sideways_tltingale = -5f;
         }

         foreach (GameObject part in WheelsRotation)
         {
             part.transform.Rotate(new Vector3(180f * Time.deltaTime, 0, 0));

         }
     }

     public void acc_btn(float dir)
     {
         if (dir==1)
         {
             btn_accdwn = true;
             Debug.Log(btn_accdwn);
         }
     }
     public void break_btn(float brk)
     {
         if (brk == 1)
         {
             btn_brkdwn = true;

         }

     }

     public void allbtn_up()
     {
         touch_disabled = true;
         btn_accdwn = false;
         btn_brkdwn = false;
         Debug.Log(btn_accdwn);
         default_carspeed();
         horn_bool = false;
         horn_button = false;
     }
     public void btn_horn()
     {
         Debug.Log("Horn");
         if (!horn_bool)
         {
             horn_bool = true;
         }
     }

     void OnCollisionEnter(Collision other)
     {
         rigidbody.velocity = Vector3.zero;
         rigidbody.angularVelocity = Vector3.zero;
         collisionPoint = transform.InverseTransformPoint(other.transform.position);
         collisionDirection = collisionPoint.normalized;

         fordir = Vector3.Dot(collisionDirection, Vector3.forward);
         siddir = Vector3.Dot(collisionDirection, Vector3.right);

         if (Mathf.Abs(fordir) > Mathf.Abs(siddir) && fordir > 0)
         {
             if (traffic(other))
             {

                 go = other.gameObject.transform.GetComponentsInChildren<MeshRenderer>();
                 Ai_shadow_ren = other.gameObject.transform.GetComponentInChildren<SpriteRenderer>();
                 othergameobj = other.gameObject;
                 settingacidentlastpos_once = false;
                 accedintDis = 0;
                 tempotherobj = other.collider.gameObject.transform.parent.parent.gameObject;
                 bonus_collider = other.gameObject.transform.FindChild("bonuscollider").gameObject;
                 bonus_collider.SetActive(false);
                 sides = true;
                 NewAIGenerator.timebool = true;
                 if (met < 2)
                 {
                     met += 1;
                     partical_effect.SetActive(true);
                 }
             
                 cnt += 1;
                 CrashCount++;
                 ObscuredPrefs.SetFloat("TotalCrahCount", CrashCount);
                 ObscuredPrefs.Save();
                
                 SetplayerTexture();
                 #if UNITY_EDITOR || UNITY_ANDROID

                 Handheld.Vibrate();
                 #endif
                 damagemeter.damagemeter_bool = true;
                 camera_effects.crack = true;
                 speed = speed / 2;
                 crack = true;
                 sound_manger.playHitSound();
                 sound_manger.BusHit_voiceover();
             }
             else
             {

             }

         }

         if (Mathf.Abs(siddir) > Mathf.Abs(fordir) && traffic(other))
         {
             go = other.gameObject.transform.GetComponentsInChildren<MeshRenderer>();
             Ai_shadow_ren = other.gameObject.transform.GetComponentInChildren<SpriteRenderer>();
             othergameobj = other.gameObject;
             if (siddir > 0)
             {
                 sides = true;
             }
             else
             {
                 sides = true;
             }
         }

     }

     void OnCollisionExit(Collision other)
     {
         rigidbody.velocity = Vector3.zero;
         rigidbody.angularVelocity = Vector3.zero;

         if (Mathf.Abs(fordir) > Mathf.Abs(siddir) && fordir > 0)
         {
             if (traffic(other))
             {
             }
         }
     }

     // the collider hit lies two levels under a vehicle's root, tagged "AI"
     bool traffic(Collision other)
     {
         Transform parent = other.collider.gameObject.transform.parent;
         return parent != null && parent.parent != null && parent.parent.tag == "AI";
     }

     public void call()
     {
         Debug.Log("HELLO-WORLD");
     }

     public void acceleration()
     {
         speedtime = speedtime + (Time.deltaTime / 2);

         if (speedtime > s_timeLimit)
         {
             speed = speed + 4f;
             speedtime = 0;
         }

         transform.Translate(Vector3.forward / 2 * speed * Time.deltaTime);
     }

     public void carbreaks()
     {
         Cooldowntime = Cooldowntime + Time.deltaTime;

         if (Cooldowntime > s_timeLimit)
         {
             speed = speed - 70f;
             Cooldowntime = 0;
             if (speed < defaultspeed)
             {
                 speed = defaultspeed;
             }
         }

         transform.Translate(Vector3.forward / 2 * speed * Time.deltaTime);

     }

     public void default_carspeed()
     {
         speedtime = 0;
         if (speed > defaultspeed)
         {
             Cooldowntime = Cooldowntime + Time.deltaTime;
             if (Cooldowntime > s_timeLimit)
             {
                 speed = speed - 1f;
                 Cooldowntime = 0;
             }
         }

         transform.Translate(Vector3.forward / 2 * speed * Time.deltaTime);
     }

     public void SetplayerTexture()
     {
         if (met >= player_materialsTex.Length)
         {
             met = player_materialsTex.Length - 1;

         }
         bus_body.renderer.sharedMaterial.mainTexture = player_materialsTex[met];
      
     }

     IEnumerator DoBlinks(float BlinkTime)
     {
         for (int i = 0; i < go.Length; i++)
         {
             go[i].enabled = false;
             Ai_shadow_ren.enabled = false;
         }
         yield return new WaitForSeconds(0.05f);

         for (int i = 0; i < go.Length; i++)
         {
             go[i].enabled = true;
             Ai_shadow_ren.enabled = true;
         }

         yield return new WaitForSeconds(0.05f);

         for (int i = 0; i < go.Length; i++)
         {
             go[i].enabled = false;
             Ai_shadow_ren.enabled = false;
         }
         yield return new WaitForSeconds(0.05f);

         for (int i = 0; i < go.Length; i++)
         {
             go[i].enabled = true;
             Ai_shadow_ren.enabled = true;
         }

         yield return new WaitForSeconds(0.05f);

         for (int i = 0; i < go.Length; i++)
         {
             go[i].enabled = false;
             Ai_shadow_ren.enabled = false;
         }
         yield return new WaitForSeconds(0.05f);

         for (int i = 0; i < go.Length; i++)
         {
             go[i].enabled = true;
             Ai_shadow_ren.enabled = true;
         }

         for (int i = 0; i < othergameobj.transform.childCount; i++)
         {
             othergameobj.gameObject.transform.GetChild(i).gameObject.SetActive(true);

         }
         
         othergameobj.SetActive(false);

     }

    void OnDisable()
    {
        bus_body.renderer.sharedMaterial.mainTexture = player_materialsTex[0];
        go = null;
        cnt = 0;

    }

    public void DefaultSet()
    {
    
    }

    IEnumerator SaveMe()
    {
        yield return new WaitForSeconds(0.5f);
        UI.saveme_obj.SetActive(true);
        saveme_once = true;
        co_bool = true;
        StopAllCoroutines();
    }

    IEnumerator GameOver()
    {
        yield return new WaitForSeconds(0.5f);
        UI.gameover = true;
        co_bool = true;
        StopAllCoroutines();
    }

   
}
