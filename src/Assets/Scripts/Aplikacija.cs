using UnityEngine;
using System.Collections;

public class Aplikacija : MonoBehaviour {


	public string[] arrDownloadInstall;

	public string rateUrlGooglePlay;
	public string rateUrlAppStore;

	public string AdColonyZoneID;
	public string AdColonyV4vcID;
	public string AdColonyAppID;

	// Use this for initialization
	void Awake () {
		DontDestroyOnLoad (gameObject);


		
			if (FindObjectsOfType (GetType ()).Length > 1) {
				Destroy (gameObject);
		
	}
		}


	public string GetUrlDownloadInstall(){

		foreach (string item in arrDownloadInstall) {

			if (!PlayerPrefs.HasKey (item))
				return item;
		}
			
		return "null";
	}


	public void OpenUrlWithNetCheck(string url){

		StartCoroutine ("OpenUrl", url);
	}

	IEnumerator OpenUrl(string url){
		
		WWW www = new WWW (url);
		yield return www;
		
		if (www.error == null) {
			Application.OpenURL(url);
			
		} else {
			
			Debug.Log ("WWW Error: " + www.error);
			
			
		}
		
	}

	public void RateApp(){
#if UNITY_IOS
		Application.OpenURL (rateUrlAppStore);
#else
		Application.OpenURL (rateUrlGooglePlay);
#endif
	}
}
