/*
 * Runs a sideways bus picker and records which buses have been bought. While the left or right
 * button is held, x moves 30 units per second toward a bound 20 units away, and when it passes
 * that bound the selected index i steps by one. Purchases are saved in ObscuredPrefs as a count
 * "P" plus keys "Player_Buses"+n that hold bus indices, and Start loads them into Bought. Each
 * frame, Update sets the price for i, writes i-1 to shop_script.active_bus and shows Buy/Lock for
 * unbought buses after the first.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class movement : MonoBehaviour
{
	float x;
	float prevbus_x;

	bool btn_down;
	bool btn_downleft;
	
	bool rightactive;
	bool leftactive;
	bool bought_car;
	bool nocashEnabled;

	public int totalchilds;
	/// <summary>
	/// Right-hand stepping bound; prevbus_x starts at 0 and is the left-hand one.
	/// </summary>
	float nextbus_x =-20;

	int cost;
	int temp;
	public GameObject Buy_btn;
	public GameObject Lock_btn;
	public GameObject select_btn;

	public GameObject nocash_txt;


	public List<int> Bought;

	/// <summary>
	/// 1-based index of the bus in view, kept between 1 and totalchilds by the stepping code.
	/// </summary>
	public int i = 1;
	int p;


	float time;

	Soundmanager sm;


	void Awake ()
	{
		p = ObscuredPrefs.GetInt ("P");

		nocash_txt.SetActive (false);

		sm = GameObject.FindGameObjectWithTag ("soundManager").GetComponent<Soundmanager> ();

	}
	void Start ()
	{
		x = transform.position.x;
		totalchilds = transform.childCount;


		// Reads Player_Buses1 through Player_BusesP, the numbering Buy_Btn uses because it
		// increments p before writing.
		for (int i = 1; i <=p; i++) 
		{
			Bought.Add (ObscuredPrefs.GetInt ("Player_Buses" + i));
		}

	}

	void Update ()
	{
		// An i of 1 or above 6 leaves cost at its previous value.
		if (i == 2) 
		{
			cost = 2500;
		}
		else if (i == 3) 
		{
			cost = 7500;
		}
		else if (i == 4) 
		{
			cost = 15000;
		}
		else if (i == 5) 
		{
			cost = 20000;
		}
		else if (i == 6) 
		{
			cost = 30000;
		}

		if (nocashEnabled) 
		{
			time = time + Time.deltaTime;
			if (time >= .6f) 
			{
				nocash_txt.SetActive (false);
				nocashEnabled = false;
				time = 0;
			}
		}

		shop_script.active_bus = i - 1;

		if (Bought != null) 
		{
			// Only Bought.Contains(this.i) decides the result; an empty list leaves bought_car as
			// it was last frame.
			for (int i = 0; i < Bought.Count; i++) 
			{
				if (Bought.Contains (this.i)) 
				{
					bought_car=true;
				}
				else
				{
					
					bought_car=false;
				}
			}
		}

		 				 
		if (i > 1 && !bought_car)
		{
						 Buy_btn.SetActive (true);
						 Lock_btn.SetActive (true);
		} 
		else
		{
						Buy_btn.SetActive (false);
						Lock_btn.SetActive (false);
		}



		if (btn_down && !rightactive)
		{
			// For example, from x 0 with nextbus_x -20, i becomes 2 once x drops below -20, and
			// the check below then moves nextbus_x to -40.
			if (x >= nextbus_x)
			{
				leftactive = true;
				x -= Time.deltaTime * 30f;
			}
			else
			{
				btn_down=false;
				leftactive=false;
			
				if(i<totalchilds)
				{
					i++;
					if(i>2)
					{
						prevbus_x-=20;
					}
				}
			}

		}

		// Runs only after the button is released, so the bound moves on once per arrival.
		if (x <= nextbus_x && !btn_down && i<totalchilds) 
		{

			nextbus_x-=20;
		
		}


		if (btn_downleft && !leftactive) {

						if (x < prevbus_x) {
								rightactive = true;
								x += Time.deltaTime * 30f;
						} else {
								btn_downleft = false;
								rightactive = false;


								if (i > 1) {
										i--;
										if (i < totalchilds -1) {
												nextbus_x += 20;
										}
								}

						}
		}

		if (x >= prevbus_x && !btn_downleft && i>1) {
				
			prevbus_x+=20;
				}


		transform.position = new Vector3 (x, transform.position.y, transform.position.z);
	}

	public void right_btn (bool down)
	{
		btn_down = down;
		sm.BusSelectionSound ();
	}

	public void left_btn (bool down)
	{
		btn_downleft = down;
		sm.BusSelectionSound ();
	}

	public void select_car ()
	{
		if (!Buy_btn.gameObject.activeInHierarchy) 
		{
			shop_script.active_bus = i - 1;
		}
	}
	
	public void Buy_Btn()
	{
		Debug.Log ("Buses:" + cost);

		
		if (playerCash_script.Totalcash >= cost)
		{
			playerCash_script.Totalcash = playerCash_script.Totalcash - cost;

			Buy_btn.gameObject.SetActive (false);

			bought_car = true;

			Bought.Add (i);
			// p goes up before the save, so the new key matches the loop in Start.
			p++;
			
			ObscuredPrefs.SetInt("P", p);
			ObscuredPrefs.SetInt("Player_Buses" + p, i);
		}
		else
		{
			Debug.Log ("You Don't have enough money to buy this BUS");
			nocash_txt.SetActive(true);
			nocashEnabled = true;
		}
		
	}

}
