/*
 * Fetches today's top scores as a JSON list, keeps up to the first ten rows with masked phone
 * numbers, and copies them into the board's Text fields once on the next frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using MiniJSON;

public class ToDayScore : MonoBehaviour
{

	public Text[] UserName;
	public Text[] PhoneNo;
	public Text[] Score;
	char[] phArray;

	Dictionary<string,object> row;  
	//variable to display score board
	bool Display_;

	//array variables
	string[] userName=new string[10];
	string[] phNo   =new string[10];     
	string[] score  =new string[10];
	void Start (){  
		WWW urlTodayDay=new WWW("http://scores.example/todaytopscore.php?gamecode=busracer");     
		StartCoroutine(waitForBoard(urlTodayDay));

	}

	public IEnumerator waitForBoard(WWW urlTodayDay)
	{
		yield return urlTodayDay;        
		if (urlTodayDay.error != null)
		{
			print ("No Internet");
		}
		else
		{
			List<object> board =Json.Deserialize(urlTodayDay.text) as List<object> ?? new List<object>();
			int Rank=0;
			row=null;
			foreach(var entry in board)
			{
				// Entries past the tenth are skipped; with fewer than ten, the remaining slots
				// stay null and those Text fields are set to null.
				if(Rank<10)
				{         
			
					row=entry as Dictionary<string,object>;              
          
          userName[Rank] = row["username"].ToString();
          phNo[Rank] = row["mobilenumber"].ToString();             
          score[Rank] = row["score"].ToString();


					phArray=phNo[Rank].ToCharArray();
					// Keeps the first two and last two characters and replaces the rest with x, so
					// 12345678 becomes 12xxxx78; numbers of four characters or fewer are
					// unchanged.
					for(int i=0;i<phArray.Length;i++){
						if(i==0||i==1||i==(phArray.Length-2)||i==(phArray.Length-1)){
							phArray[i]=phArray[i];
						}else{
							phArray[i]='x';
						}
					}
					phNo[Rank]=new string(phArray);
					Rank++;
				}              
			}
			Display_=true; 
		}
	}
	void Update()
	{     
		if(Display_)
		{
			for (int i = 0; i < 10; i++) {

				UserName [i].text = userName [i];
				PhoneNo [i].text = phNo [i];
				Score [i].text = score [i];
			}
			Display_=false;
		}
	}
}
