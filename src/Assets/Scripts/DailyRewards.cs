/*
 * Tracks a daily reward streak of levels 1 to 5 in PlayerPrefs and pays the coins for the current
 * level.
 */
using UnityEngine;
using System;

public class DailyRewards : MonoBehaviour {

	int[] arrWinCoins =new int[]{30,60,90,120,300};



	public void ShowDailyRewards(DateTime notyfDate){

		Debug.Log ("??????????????????????????????????????  ShowDailyRewards");
		int level=0;
		if (PlayerPrefs.HasKey ("DailyRewadsLevel")) {

			level = PlayerPrefs.GetInt ("DailyRewadsLevel");
			Debug.Log ("??????????????????????????????????????  1. Show: "+level);
		}



		// A stored level of 5, or a notification date more than Parser.durationMultiPlicator
		// seconds old, restarts the streak. For example, a stored 2 becomes 3 in time and 1 when
		// late, and a stored 5 becomes 1.
		if (level != 0) {

			if(level==5){
				level=0;
			}
			else{
				DateTime CurentDateTime = System.DateTime.Now;
				if(notyfDate.AddSeconds(Parser.durationMultiPlicator)<CurentDateTime){
					level=0;
				}

			}

			
		}
		level++;

		Debug.Log ("??????????????????????????????????????  2. Show: "+level);



		PlayerPrefs.SetInt ("DailyRewadsLevel",level);
		PlayerPrefs.Save ();
		SoundManager.PlayPopout ();
		GetComponent<Animation> ().PlayFromStart ("In app desni");
	}

	public void GetDailyRewards(){
		

		int level = PlayerPrefs.GetInt ("DailyRewadsLevel");
		// Relies on ShowDailyRewards having stored a level from 1 to 5; level 3, for example, pays
		// 90.
		Debug.Log ("GetDailyRewards "+arrWinCoins[level-1]);

		MyPlayer.AddMoney (arrWinCoins[level-1]);

		GetComponent<Animation> ().PlayFromStart ("in app desni odlazi");
	}


	public void EndEvent(){
		
		if (this.gameObject.GetComponent<Animation>()["In app desni"].speed == 1) {
			
			int level=PlayerPrefs.GetInt("DailyRewadsLevel");
			
			
			transform.FindChild("day1").GetComponent<Animation>().PlayFromStart( "Day"+level+" dugme");
			
			
		} 
	}
}
