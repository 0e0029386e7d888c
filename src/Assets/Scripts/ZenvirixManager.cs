/*
 * Receives string messages about store prices, purchases and sharing, and updates price labels,
 * the player's money and the ad setting to match. Awake keeps the object across scene loads and
 * destroys it if another instance already exists, so only one survives.
 */
using UnityEngine;

public	class ZenvirixManager : MonoBehaviour
{
	public ZenvirixManager(){}
	
	#region EVENTS
	public static event System.Action<string> nasaFunkcijaEvent;
	#endregion EVENTS
	private string smallPrice="1.99$";
	private string mediumPrice="4.99$";
	private string largePrice="9.99$";

	private void Awake()
	{
		gameObject.name=GetType().ToString();
		DontDestroyOnLoad(gameObject);
		// The count includes this object, so a value above one means a copy already exists.
		if(FindObjectsOfType(GetType()).Length > 1 ) Destroy(gameObject);
	}

	public void PriceInApp(string message)
	{
		// Messages look like key#price, so medium#4.99 replaces mediumPrice. An unknown key or a
		// missing '#' changes nothing, but the labels are still refreshed.
		string[] valStr =message.Split(new string[] { "#" }, System.StringSplitOptions.None);  
		if	(valStr.Length>1)
		{
			if(valStr[0]=="small")smallPrice=valStr[1];
			else if(valStr[0]=="medium")mediumPrice=valStr[1];
			else if(valStr[0]=="large")largePrice=valStr[1];
		}
		SetPriceInAppText ();
	}

	public void SetPriceInAppText () 
	{
		GameObject iosInApp =GameObject.Find ("IN App Holder IOS");
		// The labels are only written when the iOS in-app holder exists in the current scene.
		if(iosInApp)
		{
			iosInApp.transform.FindChild("Ios Inapp1").FindChild("In app kartice_7").GetChild(0).GetComponent<TextMesh>().text=smallPrice;
			iosInApp.transform.FindChild("Ios Inapp1").FindChild("In app kartice_7").GetChild(0).GetComponent<TextMesh>().AdjustFontSize(true,true);
			iosInApp.transform.FindChild("Ios Inapp2").FindChild("In app kartice_7").GetChild(0).GetComponent<TextMesh>().text=mediumPrice;
			iosInApp.transform.FindChild("Ios Inapp2").FindChild("In app kartice_7").GetChild(0).GetComponent<TextMesh>().AdjustFontSize(true,true);
			iosInApp.transform.FindChild("Ios Inapp3").FindChild("In app kartice_7").GetChild(0).GetComponent<TextMesh>().text=largePrice;
			iosInApp.transform.FindChild("Ios Inapp3").FindChild("In app kartice_7").GetChild(0).GetComponent<TextMesh>().AdjustFontSize(true,true);
		}
	}

	public void InAppPurchased(string message)
	{
		// small adds 800 money. The next check is a separate chain, in which medium adds 3000,
		// large adds 9000 and RemoveAds stores the flag.
		if(message=="small")
		{
			MyPlayer.AddMoney(800);
		}
		if(message=="medium")
		{
			MyPlayer.AddMoney(3000);
		}
		else if(message=="large")
		{
			MyPlayer.AddMoney(9000);
		}
		else if(message=="RemoveAds")
		{
			PlayerPrefs.SetInt("RemoveAds",1);

			// The two buttons are hidden only when the first menu object is found. Otherwise only
			// the stored flag changes.
			if(GameObject.Find("MENI prvi")!=null)
			{
				GameObject.Find("Dugme RemoveAds").SetActive(false);
				GameObject.Find("Dugme Restore").SetActive(false);
			}
		}
	}

	public void FacebookPosted(string message)
	{
		// faceOK#name logs the name, and faceError, which has no '#', takes the else branch. Any
		// other message is ignored.
		string[] valStr =message.Split(new string[] { "#" }, System.StringSplitOptions.None);  
		if	(valStr.Length>1)
		{
			if(valStr[0]=="faceOK")
			{
				Debug.Log("Uspesno serovanje ili logovanje usera sa imenom: "+valStr[1]);
			}
		}
		else if(message=="faceError")
		{
			Debug.Log("TODO: obraditi gresku pri serovanju ili logovanju");
		}
	}
}
