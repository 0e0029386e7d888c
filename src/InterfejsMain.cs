/*
 * Runs the main menu scene. Awake loads the saved designs, either from the XML save file or, on
 * the first launch, from a bundled XML resource, and passes the text to Parser. Start sets up the
 * menu animations, language and the daily reward offer. Update turns mouse press and release over
 * colliders into button actions. A button only acts when the same object name is hit on press and
 * on release. The press step scales the button up by 1.2 and the release step scales it back down,
 * so the two steps must stay in step.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System;
using System.Xml.Serialization;



public class InterfejsMain : MonoBehaviour {
	/// <summary>
	/// clickedItem is kept from the press frame to the release frame; releasedItem is also used by
	/// the Escape handler.
	/// </summary>
	GameObject clickedItem, releasedItem, loadingPaket, backToMain;
	public static LoadItem pressedLoadItem = null;
	
	void Awake() {
		string savedItemsXml;
		
		// The "isFirstStart" PlayerPrefs key is written only at the end of Awake, so its absence
		// marks a first launch.
		if (PlayerPrefs.HasKey ("isFirstStart")) {
			string path = Path.Combine (Parser.GetDataPath (), "Save/XML/SavedItems.xml");	// Kreiraj kombinovanu putanju do fajla iz dve putanje data i xml odatoteke
			
			using (StreamReader reader = new StreamReader(path))	// Kreiraj reader koji cita iz odredjene putanje
			{
				savedItemsXml = reader.ReadToEnd();	// Iz navedene putanje sadrzaj koji ce sadrzati stringu
			}
			
		}
		else
		{
			// On a first launch the bundled StartSave resource supplies the XML and the Save,
			// Save/XML and Save/Textures folders are created before the save below runs.
			TextAsset textAsset = (TextAsset)Resources.Load ("XML/StartSave");
			
			savedItemsXml = textAsset.ToString ();
			
			string path = Path.Combine (Parser.GetDataPath (), "Save");
			
			Directory.CreateDirectory(path);
			path = Path.Combine (Parser.GetDataPath (), "Save/XML");
			
			Directory.CreateDirectory(path);	// Kreiraj direktijum na odredjenoj putanji putanji
			
			path = Path.Combine (Parser.GetDataPath (), "Save/Textures");
			
			Directory.CreateDirectory(path);	// Kreiraj direktijum na odredjenoj putanji
		}
		
		
		Debug.Log("result: " + savedItemsXml);
		
		// Both branches reach this point with savedItemsXml set.
		Parser.ReadXMLsavedDesign(savedItemsXml);
		
		// On a first launch the key is set, SaveIndex starts at 2, and the design read from the
		// bundled resource is saved, so later launches take the file branch above.
		if(PlayerPrefs.HasKey ("isFirstStart") == false)
		{
			PlayerPrefs.SetInt("isFirstStart", 1);			
			PlayerPrefs.SetInt("SaveIndex", 2);
			
			Parser.SaveXMLsavedDesign();
			
		}
		
	}
    void Start() {
		MyPlayer.SetPlayer ();
		
		backToMain = GameObject.Find("BackToMain").gameObject;
		backToMain.GetComponent<Animation>().SetOnStart("Back to menu");
		loadingPaket = GameObject.Find("Loading paket").gameObject;
		
		// Parser.isFirstStart is a static flag for the running session, unlike the PlayerPrefs
		// key. The intro plays on the first menu entry only; returning to the menu skips the intro
		// sprite and sets the loading animator flag to 2.
		if(Parser.isFirstStart)
		{
			Debug.Log ("Statujem PRVI put.");
			Parser.isFirstStart = false;
			GameObject.Find("intro paket").transform.FindChild("LOADING").GetComponent<Animation>().PlayFromStart("Intro privanex");
		}
		else
		{
			Debug.Log ("Startujem DRUGI put.");
			GameObject.Find("intro paket").transform.FindChild("LOADING").FindChild("Loading_1").GetComponent<SpriteRenderer>().enabled = false;
			loadingPaket.transform.position = new Vector3(-105.5647f, loadingPaket.transform.position.y, loadingPaket.transform.position.z);
			loadingPaket.transform.FindChild("LOADING").GetComponent<Animator>().SetInteger("flag", 2);
			loadingPaket.transform.FindChild("Loading odvojen").GetComponent<Animation>().SetOnStart("Loading vrti dolazi");
		}
		
		GameObject.Find("MENI prvi").GetComponent<Animation>().SetOnStart("Settings izlazi");
		GameObject.Find("MENI prvi").GetComponent<Animation>().SetOnEnd("Meni izlazi");
		
		// The key is written just before it is checked, so the check finds it and both purchase
		// buttons are deactivated.
		PlayerPrefs.SetInt("RemoveAds", 1);
		
		if(PlayerPrefs.HasKey("RemoveAds"))
		{
			GameObject.Find("Dugme RemoveAds").SetActive(false);
			GameObject.Find("Dugme Restore").SetActive(false);
		}
		
		GameObject.Find("LanguageManager").GetComponent<LanguageManager>().setChangeLanguageSceneMenu(LanguageManager.chosenLanguage);

		// Dnevna nagrada jednom dnevno: kada je poceo novi dan od poslednje ponude (dani zaredom se broje od pocetka sledeceg dana)
		DateTime lastReward = PlayerPrefs.HasKey("DailyRewardsDate") ? DateTime.Parse(PlayerPrefs.GetString("DailyRewardsDate"), System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.RoundtripKind) : DateTime.MinValue;
		if(lastReward.Date < DateTime.Now.Date) {
			GameObject.Find("IN App Holder desni").GetComponent<DailyRewards>().ShowDailyRewards(lastReward.Date.AddDays(1));
			PlayerPrefs.SetString("DailyRewardsDate", DateTime.Now.ToString("o"));
		}
	}
	
	void Update() {
		// Escape steps back one level. If the camera is off its menu position (local x above 0.1),
		// it returns to the menu. If the Load button is hidden, the settings panel is open, so its
		// animation is reversed. Otherwise the exit interstitial is shown.
		if (Input.GetKeyUp(KeyCode.Escape)) {
			if(GameObject.Find("Main Camera").transform.localPosition.x > 0.1f)
			{
				BackToMain();
			}
			else if(!GameObject.Find("MENI prvi").transform.FindChild("Dugme Load").GetComponent<Renderer>().enabled)
			{
				releasedItem.transform.parent.GetComponent<Animation>().PlayFromEnd("Settings izlazi");
			}
			else
			{
				ZenvirixCMS.Instance.ShowExitInterstitial(ZenvirixCMS.EXIT_INTERSTITIAL);
			}
		}
		
		if (Input.GetMouseButtonDown(0)) {                        
            clickedItem = RaycastFunction(Input.mousePosition);
			
			if (clickedItem != null) {
				// Taps on a blocker object are swallowed so nothing behind it reacts.
				if(clickedItem.name == "2D_Blocker" || clickedItem.name == "3D_Blocker")
				{
					return;
				}
				
				// The IndexOf test also covers numbered flags such as "Izabrana zastava3".
				if( clickedItem.name == "Dugme New" || 
					clickedItem.name == "Dugme inventori" || 
					clickedItem.name == "Dugme Load" || 
					clickedItem.name == "Dugme Sound" || 
					clickedItem.name == "Dugme Back" || 
					clickedItem.name == "Dugme Rate" ||
					clickedItem.name == "Dugme RemoveAds" || 
					clickedItem.name == "Dugme Restore" || 
					clickedItem.name == "BackToMain" || 
					clickedItem.name == "Delete" || 
					clickedItem.name == "Textura Dugmici_12" || 
					clickedItem.name == "Textura Dugmici_11" || 
					clickedItem.name == "Izabrana zastava" ||
					clickedItem.name == "AlertClose" || 
					clickedItem.name.IndexOf("Izabrana zastava") != -1 ||
					clickedItem.name == "day1")
				{
					clickedItem.transform.localScale = new Vector3(clickedItem.transform.localScale.x * 1.2f, clickedItem.transform.localScale.y * 1.2f, clickedItem.transform.localScale.z * 1.2f);
				}
			}
        }
        else if (Input.GetMouseButtonUp(0)) {
			releasedItem = RaycastFunction(Input.mousePosition);
			
			// The scale is restored on the pressed item even when the finger is released over
			// another object, so it never stays enlarged.
			if (clickedItem != null) {
				if(clickedItem.name == "2D_Blocker" || clickedItem.name == "3D_Blocker")
				{
					return;
				}
				
				if( clickedItem.name == "Dugme New" || 
					clickedItem.name == "Dugme inventori" || 
					clickedItem.name == "Dugme Load" || 
					clickedItem.name == "Dugme Sound" || 
					clickedItem.name == "Dugme Back" || 
					clickedItem.name == "Dugme Rate" ||
					clickedItem.name == "Dugme RemoveAds" || 
					clickedItem.name == "Dugme Restore" || 
					clickedItem.name == "BackToMain" || 
					clickedItem.name == "Delete" || 
					clickedItem.name == "Textura Dugmici_12" || 
					clickedItem.name == "Textura Dugmici_11" || 
					clickedItem.name == "Izabrana zastava" || 
					clickedItem.name == "AlertClose" || 
					clickedItem.name.IndexOf("Izabrana zastava") != -1 ||
					clickedItem.name == "day1")
				{
					clickedItem.transform.localScale = new Vector3(clickedItem.transform.localScale.x / 1.2f, clickedItem.transform.localScale.y / 1.2f, clickedItem.transform.localScale.z / 1.2f);
				}
			}
			
			// Objects are matched by name, not by identity, so two objects with the same name
			// count as the same button.
			if(releasedItem != null && clickedItem != null && clickedItem.name == releasedItem.name)
            {
				bool soundPlay = true;
				
				if(releasedItem.name == "Dugme New") {
					Parser.saveItemPressed = null;
					
					StartCoroutine("LoadFarbanjeScena");
				}
				else if(releasedItem.name == "Dugme inventori"){	// Ovde da se ugasi meni i ode se natrag u farbanje
					// The Load button's visibility tells which panel is open, and so which
					// animation to reverse.
					if(releasedItem.transform.parent.FindChild("Dugme Load").GetComponent<SpriteRenderer>().enabled)
					{
						releasedItem.transform.parent.GetComponent<Animation>().PlayFromEnd("Meni izlazi");
					}
					else
					{
						releasedItem.transform.parent.GetComponent<Animation>().PlayFromEnd("Settings izlazi");
					}
				}
				else if(releasedItem.name == "Dugme Load")
				{
					GameObject.Find("Load Album").GetComponent<LoadKarticeManager>().OpenCategory();
					
					// The back button appears after 1.2 seconds, once the album has started to
					// open.
					StartCoroutine(backToMain.GetComponent<Animation>().PlayFromStartWithWait("Back to menu", 1.2f));
				}
				else if(releasedItem.name == "Dugme Sound")
				{
					SoundManager.SoundSwitch();
					GameObject.Find("LanguageManager").GetComponent<LanguageManager>().SetSoundOn(releasedItem.transform.FindChild("New Text").gameObject);
				}
				else if(releasedItem.name == "Dugme Back")
				{
					if(LanguageManager.logInStatus == LanguageManager.logIn)
					{
						GameObject.Find("Server").GetComponent<FacebookManager>().UserLogin();
					}
					else
					{
						GameObject.Find("Server").GetComponent<FacebookManager>().UserLogOut();
					}
				}
				else if(releasedItem.name == "BackToMain")
				{
					BackToMain();
				}
				else if(releasedItem.name == "Delete")
				{
					releasedItem.transform.parent.GetComponent<Animation>().PlayFromStart("slika load delete");
				}
				else if(releasedItem.name == "LogInYES")
				{
					GameObject.Find("Server").GetComponent<FacebookManager>().HideLogInPopUp();
					
					GameObject.Find("Server").GetComponent<FacebookManager>().UserLogin();
				}
				else if(releasedItem.name == "LogInNO")
				{
					GameObject.Find("Server").GetComponent<FacebookManager>().HideLogInPopUp();
				}
				else if(releasedItem.name == "Textura Dugmici_12")
				{
					// The "Load?" mesh renderer marks whether the item is in load mode or delete
					// mode. This button cancels the current mode; the next one confirms it.
					if(releasedItem.transform.parent.FindChild("Load?").GetComponent<MeshRenderer>().enabled)
					{
						// clear animacija
						releasedItem.transform.parent.parent.GetComponent<Animation>().PlayFromEnd("Selektovana slika load");
						
						pressedLoadItem = null;
					}
					else
					{
						// clear animacija
						releasedItem.transform.parent.parent.GetComponent<Animation>().PlayFromEnd("slika load delete");
					}
				}
				else if(releasedItem.name == "Textura Dugmici_11")
				{					
					if(releasedItem.transform.parent.FindChild("Load?").GetComponent<MeshRenderer>().enabled)
					{
						releasedItem.transform.parent.parent.GetComponent<LoadItem>().LoadItemData();
					}
					else
					{
						releasedItem.transform.parent.parent.GetComponent<LoadItem>().DeleteItemData();
					}
				}
				else if(releasedItem.name == "Izabrana zastava")
				{
					if(GameObject.Find("Izabrana zastava1").GetComponent<SpriteRenderer>().enabled)
					{
						StartCoroutine("LanguageInterface", false);
					}
					else
					{
						StartCoroutine("LanguageInterface", true);
					}
				}
				else if(releasedItem.name.IndexOf("Izabrana zastava") != -1)
				{
					// A numbered flag sets the language only while the list is open, and then
					// closes the list.
					if(GameObject.Find("Izabrana zastava1").GetComponent<SpriteRenderer>().enabled)
					{
						GameObject.Find("LanguageManager").GetComponent<LanguageManager>().SetLanguageFromMainInterfejs(releasedItem.name);
						
						StartCoroutine("LanguageInterface", false);
					}
				}
				else if(releasedItem.name == "Dugme Rate")
				{
					GameObject.Find("Aplikacija").GetComponent<Aplikacija>().RateApp();
				}
				else if(releasedItem.name == "AlertClose")
				{
					GameObject.Find("PopupAlert").GetComponent<AlertMessage>().HideAlert();
				}
				else if(releasedItem.name == "day1")
				{
					GameObject.Find("IN App Holder desni").GetComponent<DailyRewards>().GetDailyRewards();
				}
				else {
					// Names with no action play no click sound.
					soundPlay = false;
				}
				
				if(soundPlay)	SoundManager.PlayClick();
			}
		}
	}
	
	/// <summary>
	/// Animates flags 1 to 20 one after another, two frames apart, so a full pass takes 40 frames.
	/// isStart plays the clip forward; false plays it from the end.
	/// </summary>
	IEnumerator LanguageInterface(bool isStart){
		Debug.Log("StartCoroutine(LanguageInterface);");
		
		for(int i = 1; i <= 20; i ++){
			
			if(isStart)	GameObject.Find("Izabrana zastava" + i.ToString()).GetComponent<Animation>().PlayFromStart("Zastava izlazi");
			else GameObject.Find("Izabrana zastava" + i.ToString()).GetComponent<Animation>().PlayFromEnd("Zastava izlazi");
			
			yield return null;
			yield return null;
		}
	}
	
	/// <summary>
	/// Reverses the three animations that moved the menu toward the load album: the back button,
	/// the camera and this interface.
	/// </summary>
	void BackToMain(){
		backToMain.GetComponent<Animation>().PlayFromEnd("Back to menu");
		GameObject.Find("Main Camera").GetComponent<Animation>().PlayFromEnd("Meni ide ka load");
		gameObject.GetComponent<Animation>().PlayFromEnd("Meni ide ka load interfejs");
	}
	
	/// <summary>
	/// Sets the loading animator flag to 1, waits one second, starts the spinner, lets one frame
	/// pass, then starts loading the painting scene asynchronously.
	/// </summary>
	IEnumerator LoadFarbanjeScena() {
		loadingPaket.transform.FindChild("LOADING").GetComponent<Animator>().SetInteger("flag", 1);
		
		yield return new WaitForSeconds(1.0f);
		loadingPaket.transform.FindChild("Loading odvojen").GetComponent<Animation>().PlayFromStart("Loading vrti dolazi");
		yield return null;
		
		Application.LoadLevelAsync("FARBANJE scena");
	}
	
	/// <summary>
	/// Casts a ray up to 500 units from this object's camera, on layer 0 only. It returns the first
	/// collider hit, or null, so this script must sit on a camera.
	/// </summary>
	GameObject RaycastFunction(Vector3 vector) {         
        int layerMask = 1 << 0;

        Ray myRay = GetComponent<Camera>().ScreenPointToRay(vector);

        RaycastHit hit;

        if (Physics.Raycast(myRay, out hit, 500, layerMask)) {
			return hit.collider.gameObject;
        }
		
		return null;
	}
	
	/// <summary>
	/// Shows the same exit interstitial that Escape shows on the main menu.
	/// </summary>
	void ExitApp()
	{
		ZenvirixCMS.Instance.ShowExitInterstitial(ZenvirixCMS.EXIT_INTERSTITIAL);
	}
}
