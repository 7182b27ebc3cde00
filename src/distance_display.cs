/*
 * Shows the run distance while playing, pays cash in steps and slides in a banner at each
 * thousand; once score is set it shows the game-over score instead and pays a bonus per 5000
 * points. Cash is saved to ObscuredPrefs at once, and the static gameover_score and checkdis are
 * read by the score submission code.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class distance_display : MonoBehaviour {

	// Use this for initialization
	public	Text distance_img;
	public playercontroller pc;
	public bool score;
	public bool once;
	public bool sc_once;
	public text_animation ta;
	public float dis;
	public float tempdis;
	public float cash_dis;
	public GameObject bounus_display;
	public Text bouns_text;
	int i=0;
	float time=0f;
	float tme_lmt;
	float banner_x;
	public string final_score;
	public static ObscuredInt gameover_score;
	public static ObscuredFloat checkdis;
	int currentscore;
	public int thisgame_cash;
	int scorecash=5000;
	
	void Awake(){

	}     

	void OnEnable(){
	}

	void Start () {

		bounus_display = GameObject.Find ("travelled").gameObject;
		bouns_text = bounus_display.GetComponent <Text> ();
		pc = GameObject.FindGameObjectWithTag ("Player").GetComponent <playercontroller> ();
		tme_lmt = 5f;
		tempdis = 1f;
		cash_dis = 0.1f;
		banner_x = bounus_display.GetComponent<RectTransform> ().offsetMin.x;
		gameover_score = 0;
		ta = GameObject.FindGameObjectWithTag ("txtmesh").GetComponent<text_animation> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (score == false) {
						// checkdis multiplies back by 1000, so it holds the controller's raw
						// distance.
						dis = pc.dis / 1000f;
						checkdis=dis*1000;
					distance_img.text = " " + dis.ToString ("F0");//give the complete distance

				// tempdis starts at 1 and rises by 1 after each banner, so banners show 1000M,
				// 2000M and so on; the banner slides in 2 units per frame until its offset reaches
				// 0 and hides after 5 seconds.
				if (dis>= tempdis) {
					bounus_display.SetActive(true);
					time += Time.deltaTime;
					if(once==false){
						i+=1000;
						once=true;
					}
					bouns_text.text=""+i+"M";
					if(banner_x<0)
					{
						banner_x+=2f;
					}
					bounus_display.GetComponent<RectTransform>().offsetMin = new Vector2(banner_x, bounus_display.GetComponent<RectTransform>().offsetMin.y);
				}else{
					bounus_display.SetActive(false);
				}
				// 10 cash per 0.1 of dis, paid at most once per frame, so a larger jump is paid
				// over the following frames.
				if(dis>cash_dis){
					playerCash_script.Totalcash=playerCash_script.Totalcash+10;
					thisgame_cash=thisgame_cash+10;
					ObscuredPrefs.SetInt("Cash",playerCash_script.Totalcash);
					cash_dis+=0.1f;
				}
				if(time>tme_lmt&&bounus_display.activeInHierarchy){
					banner_x=-170f;
					bounus_display.GetComponent<RectTransform>().offsetMin = new Vector2(banner_x,  bounus_display.GetComponent<RectTransform>().offsetMin.y);
					bounus_display.SetActive(false);	
					tempdis+=1;
					time=0;
					once=false;
						}
				} else {//give the distance on gameover screen and also add text mesh distance
						// For distance 2600 and bonus 0 the score is 5200, passing 5000: 100 cash
						// is paid, the threshold moves to 10000 and sc_once blocks awards for 20
						// seconds.
						distance_img.text = " " + ((int)pc.dis * 2 + ta.i);
						currentscore = ((int)pc.dis * 2 + ta.i);
						final_score=distance_img.text;
                    gameover_score = currentscore;
						if(currentscore>=scorecash&&sc_once==false){
							playerCash_script.Totalcash=playerCash_script.Totalcash+100;
							thisgame_cash+=100;
							ObscuredPrefs.SetInt("Cash",playerCash_script.Totalcash);
							sc_once=true;
							scorecash+=5000;
							StartCoroutine(setonce());
						}


				}	               	
	}
	void OnDisable(){
	}
	IEnumerator setonce(){
		yield return new WaitForSeconds(20f);
		sc_once=false;

	}
}
