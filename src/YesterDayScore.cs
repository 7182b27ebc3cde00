/*
 * Fetches yesterday's winner from the score server and shows the first row's name, masked phone
 * and score, also publishing the name through the static playerName. If that row's fields joined
 * together equal " ContestOver", the winner object is hidden and nothing is displayed.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;
using MiniJSON;

public class YesterDayScore : MonoBehaviour
{

	public Text UserName;
	public Text PhoneNo;
	public Text Score;
	public Text yesterdayWinner;

	//Declaring as a string       
	string userName;       
	string phNo;     
	string score;        
	public static string playerName;

	public string todayString;
	Dictionary<string,object> row;        
	bool Display_;
	char[] phArray;

	public GameObject yestex;

	void Start ()
	{                
		WWW urlYesterDay=new WWW("http://scores.example/yesterdaytopscore.php?gamecode=busracer");     
		StartCoroutine(waitForBoard(urlYesterDay));        
	}

	public IEnumerator waitForBoard(WWW urlYesterDay)
	{
		yield return urlYesterDay;
		if (urlYesterDay.error != null)
		{
			print ("No Internet");
		}
		else
		{
			List<object> board =Json.Deserialize(urlYesterDay.text) as List<object> ?? new List<object>();
			int Rank=0;
			row=null;
			foreach(var entry in board)
			{
				// Only the first row is read; the rest of the list is ignored.
				if(Rank<1)
				{    
					row=entry as Dictionary<string,object>;              
                   
					userName=row["username"].ToString();             
					phNo=row["mobilenumber"].ToString();             
					score=row["score"].ToString();               
         
					Rank++;        

					phArray=phNo.ToCharArray();
					//concatenating strings
					todayString=userName+phNo+score; 
					print(userName);                    

					//all three are strings now for punctual comparison
					if(todayString.Equals(" ContestOver")){
						yestex.SetActive(false);
						print ("OVER!");                                    
					}
					else{
						// Same masking as the today board: the first two and last two characters
						// stay and the rest become x.
						for(int i=0;i<phArray.Length;i++){
							if(i==0||i==1||i==(phArray.Length-2)||i==(phArray.Length-1)){
								phArray[i]=phArray[i];
							}else{
								phArray[i]='x';

							}
						}
						phNo=new string(phArray); 
					}

				}  

			}                                  
			if(todayString.Equals(" ContestOver")){
				Display_=false;
			}
			else{
				Display_=true;
			}

		}
	}
	/// <summary>
	/// Display_ is never cleared here, so once data arrives the texts and playerName are rewritten
	/// every frame.
	/// </summary>
	void Update()
	{
		if(Display_)
		{
			UserName.text = userName;
			PhoneNo.text = phNo;
			Score.text = score;
			playerName=userName;
			yesterdayWinner.text=UserName.text;
		}
	}
}
