/*
 * Runs the end-of-run screen of a driving scene. Awake loads the stored high score and best
 * distance and starts cheat detection. Start hides the panel and zeroes its image alphas. Once the
 * static button flag turns true, Update fills in distance, score and cash, stores new records,
 * requests one ad and fades the panel in. The scene buttons clear the shared flags and load
 * another scene, while the save-me buttons either spend cash to continue or fall through to the
 * game-over panel.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using CodeStage.AntiCheat.Detectors;

public class ui : MonoBehaviour
{
    /// <summary>
    /// Static, so any script can raise the panel, and it outlives scene loads, so every handler
    /// that leaves the scene clears it.
    /// </summary>
    public static bool button;
    public GameObject Btn;
    public GameObject score, dis, menu, scoreDisplay_box, shop_btn, yourscore, Highscore_img, bstDisGameobj;
    public GameObject back_ground, cash_num;
    public Image im;
    float alpha, top, bottom, scor_pos, dis_pos, menu_pos, shop_pos, cash_pos, bstpos,bstDispos;
    public Text dis_travelled, score_txt, Big_scoretxt, cash_txt,bestDistxt;
    public distance_display dt, sc;
    /// <summary>
    /// gameHighScore is read only in Awake, so Update compares against the record as it stood when
    /// the scene started.
    /// </summary>
    float temp, gameHighScore, highscore_scale, btnalpha, menualpha, storealpha;
    float bestDistance, temp_dis, currentdis;

    //------------saveme-gameObject------------
    public bool saveme_bool, gameover;
    public GameObject saveme_obj;
    public Text save_cashtxt;
    /// <summary>
    /// Price of a save-me continue: it starts at 5000 in Awake and doubles after each purchase.
    /// </summary>
    public ObscuredInt savecash;
    float savemeused;
    Soundmanager sm;
    bool cheaterDetected;
    /// <summary>
    /// Makes the ad request fire once per scene load instead of on every frame the panel is shown.
    /// </summary>
    bool once_Ads;

    void Awake()
    {
        // Keeps the scale set in the editor so that Update can shrink the badge from it down to
        // 0.8.
        highscore_scale = Highscore_img.GetComponent<RectTransform>().localScale.x;
        Highscore_img.SetActive(false);
        gameHighScore = ObscuredPrefs.GetFloat("HighScore");
        bestDistance = ObscuredPrefs.GetFloat("bestDistance");
        saveme_bool = false;
        saveme_obj.SetActive(false);
        savecash = 5000;
        sm = GameObject.FindGameObjectWithTag("soundManager").GetComponent<Soundmanager>();
        back_ground.SetActive(false);
        gameover = false;
        // The callback only sets a flag, and Update quits the application on its next frame.
        ObscuredCheatingDetector.StartDetection(OnCheaterDected);
    }
    void Start()
    {
        Btn.SetActive(false);
        menu.SetActive(false);
        shop_btn.SetActive(false);
        alpha = 0;
        im.color = new Color(im.color.r, im.color.g, im.color.b, alpha);

        btnalpha = 0;
        Btn.GetComponent<Image>().color = new Color(Btn.GetComponent<Image>().color.r, Btn.GetComponent<Image>().color.g, Btn.GetComponent<Image>().color.b, btnalpha);
        menualpha = 0;
        menu.GetComponent<Image>().color = new Color(menu.GetComponent<Image>().color.r, menu.GetComponent<Image>().color.g, menu.GetComponent<Image>().color.b, menualpha);
        storealpha = 0;
        shop_btn.GetComponent<Image>().color = new Color(shop_btn.GetComponent<Image>().color.r, shop_btn.GetComponent<Image>().color.g, shop_btn.GetComponent<Image>().color.b, storealpha);
        back_ground.SetActive(false);
        top = Btn.GetComponent<RectTransform>().position.y;
        bottom = top;
        scoreDisplay_box.SetActive(false);
        shop_btn.SetActive(false);
        yourscore.SetActive(false);
        once_Ads = false;
          }
    void Update()
    {
        if (cheaterDetected)
        {
            Application.Quit();
        }
        if (gameover)
        {
            // Runs every frame while gameover stays true, and keeps forcing normal time and the
            // panel until a handler or OnDisable clears it.
            Time.timeScale = 1;
            saveme_bool = false;
            button = true;
            print("Game-over");
        }
        // The back key acts only while the panel's background is visible, that is, after the
        // game-over panel has opened.
        if (Input.GetKeyDown(KeyCode.Escape) && back_ground.activeInHierarchy == true)
        {
            playercontroller.fuelEmpty_bool = false;
            button = false;
            Btn.SetActive(false);
            menu.SetActive(false);
            Application.LoadLevel("menu");
        }
        cash_txt.text = " " + dt.thisgame_cash;
        save_cashtxt.text = " " + savecash;
        if (Highscore_img.activeInHierarchy == true && highscore_scale > 0.8f)
        {
            // Shrinks by 2 units per second, so a badge starting at scale 1.0 reaches 0.8 after
            // about 0.1 seconds.
            highscore_scale -= 2 * Time.deltaTime;
            Highscore_img.GetComponent<RectTransform>().localScale = new Vector3(highscore_scale, highscore_scale, Highscore_img.GetComponent<RectTransform>().localScale.z);

        }

        if (button == true)
        {
            // dis is scaled by 1000 for display, so a dis of 2.5 shows as 2500.
            currentdis = dt.dis * 1000;
            dis_travelled.text = " " + currentdis.ToString("F0");
			
           temp_dis= dt.dis*1000;
            // Compares against the value loaded in Awake, while the label below reads the stored
            // value, so a new best appears at once.
            if(temp_dis>bestDistance)
			{
				ObscuredPrefs.SetFloat("bestDistance", temp_dis);
			}
            bestDistxt.text = " "+ ObscuredPrefs.GetFloat("bestDistance").ToString ("F0");
            if (sc.score == true)
            {
                score_txt.text = sc.distance_img.text;

                Big_scoretxt.text = sc.distance_img.text;
                // The score is parsed back from the display text; if parsing fails, temp becomes 0
                // and no record is set.
                float.TryParse(Big_scoretxt.text, out temp);
                if (temp > gameHighScore)
                {
                    ObscuredPrefs.SetFloat("HighScore", temp);
                    Highscore_img.SetActive(true);
                }
                else
                {
                    Highscore_img.SetActive(false);
                }
            }
            Btn.SetActive(true);
            back_ground.SetActive(true);
            shop_btn.SetActive(true);
            menu.SetActive(true);
            if(!once_Ads)
            {
                Soundmanager.instance.showAD = true;
                once_Ads = true;
            }
            // Fade steps are per frame, not per second: the backdrop is fully opaque after four
            // frames (0.3, 0.6, 0.9, 1.2), and the buttons after 67 steps of 0.015.
            if (alpha < 1.0f)
            {
                alpha += 0.3f;
                im.color = new Color(im.color.r, im.color.g, im.color.b, alpha);
            }
            if (btnalpha < 1.0f)
            {
                btnalpha += 0.015f;
                Btn.GetComponent<Image>().color = new Color(Btn.GetComponent<Image>().color.r, Btn.GetComponent<Image>().color.g, Btn.GetComponent<Image>().color.b, btnalpha);
            }
            if (menualpha < 1.0f)
            {
                menualpha += 0.015f;
                menu.GetComponent<Image>().color = new Color(menu.GetComponent<Image>().color.r, menu.GetComponent<Image>().color.g, menu.GetComponent<Image>().color.b, menualpha);
            }
            if (storealpha < 1.0f)
            {
                storealpha += 0.015f;
                shop_btn.GetComponent<Image>().color = new Color(shop_btn.GetComponent<Image>().color.r, shop_btn.GetComponent<Image>().color.g, shop_btn.GetComponent<Image>().color.b, storealpha);
            }
        }
    }
    public void Playagain()
    {
        Time.timeScale = 1;
        button = false;
        gameover = false;
        environmentloop.count = 0;
        Btn.SetActive(false);
        playercontroller.fuelEmpty_bool = false;
        // Reloads car when that is the current scene; any other scene, night_car included, loads
        // night_car.
        if (Application.loadedLevelName == "car")
        {
            Application.LoadLevel("car");
        }
        else
        {
            Application.LoadLevel("night_car");
        }
        sm.ButtonSund();
    }
    public void menu_Bn()
    {
        playercontroller.fuelEmpty_bool = false;
        button = false;
        back_ground.SetActive(false);
        Btn.SetActive(false);
        menu.SetActive(false);
        sm.ButtonSund();
        Application.LoadLevel("menu");
        // LoadLevel completes only after the frame ends, so this line still runs.
        gameover = false;
    }
    public void Shop_Btn()
    {
        Time.timeScale = 1;
        playercontroller.fuelEmpty_bool = false;
        button = false;
        back_ground.SetActive(false);
        Btn.SetActive(false);
        menu.SetActive(false);
        gameover = false;
        sm.ButtonSund();
        Application.LoadLevel("shop");
    }
    public void yes_btn()
    {
        // A continue costs savecash from this run's cash: with 12000 cash and a 5000 price, run
        // and total cash both drop by 5000 and the next continue costs 10000.
        if (playerCash_script.ThisGameCash >= savecash)
        {
            playerCash_script.ThisGameCash -= savecash;
            playerCash_script.Totalcash -= savecash;
            // Flushes pending ObscuredPrefs writes right after the deduction.
            ObscuredPrefs.Save();
            saveme_bool = true;
            saveme_obj.SetActive(false);
            Time.timeScale = 1;
            savecash = savecash * 2;
        }
        else
        {
            // Too little cash falls through to game over, the same as No_btn.
            saveme_bool = false;
            button = true;
            saveme_obj.SetActive(false);
            Time.timeScale = 1;
        }
        sm.ButtonSund();
    }
    public void No_btn()
    {
        Time.timeScale = 1;
        saveme_bool = false;
        button = true;
        saveme_obj.SetActive(false);
        sm.ButtonSund();
    }
    public void Submit_btn()
    {
        playercontroller.fuelEmpty_bool = false;
        button = false;
        Btn.SetActive(false);
        menu.SetActive(false);
        gameover = false;
        sm.ButtonSund();
        Application.LoadLevel("submit_screen");
    }

    void OnDisable()
    {
        // Clears only the instance flag; the static button flag is left as it is.
        gameover = false;
    }
    void OnCheaterDected()
    {
        cheaterDetected = true;
    }
}
