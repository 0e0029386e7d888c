/*
 * Holds the app's UI strings as static fields, loads translations for the chosen language suffix
 * from an XML resource, and writes them, with a font picked per language, into TextMesh labels
 * that it finds by name in the menu and painting scenes. The chosen suffix is saved in PlayerPrefs
 * and read back in Start, which runs again each time scene 0 loads. setChangeLanguageSceneMenu is
 * the main path: it saves the suffix, calls RefreshTexts to refill the static strings, then
 * relabels the menu. The other Set methods let other scripts relabel single objects using the same
 * font rules. The component persists across scene loads and destroys any extra copy of itself.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.XPath;
using System.Xml.Linq;
using ArabicSupport;

public class LanguageManager : MonoBehaviour {

	/// <summary>
	/// Suffix appended to the resource path in RefreshTexts and used by GetFont; "_eng" is the
	/// default when nothing is saved.
	/// </summary>
	public static string chosenLanguage="_eng";											//jezik koga je izabrao korisnik
	/// <summary>
	/// GetFont tests membership by substring, so a suffix such as "_ru" matches because it occurs
	/// inside this concatenated string; a match selects fallBackFont.
	/// </summary>
	public static string badLanguages="_rs_ru_zh_jp_el_ar_pl_tr";
	/// <summary>
	/// Checked only after badLanguages fails to match; a match selects koreanFont.
	/// </summary>
	public static string badLanguages2="_ko";
	/// <summary>
	/// The string fields below start with English defaults. RefreshTexts overwrites them by the
	/// position of each element in the language XML, so the field order there must match the XML
	/// order.
	/// </summary>
	public static string newText="NEW";			
	public static string loadDesign="LOAD DESIGN";
	public static string logIn="LOG IN";
	public static string removeAds="REMOVE ADS";			
	public static string restore="RESTORE";				
	public static string load="LOAD";	
	public static string delete="DELETE";
	public static string mainMenu="MAIN MENU";		
	public static string popUpShape="THIS WILL RESET YOUR DESIGN";				
	public static string reset="RESET";			
	public static string undo="UNDO";		
	public static string resetAll="RESET ALL";		
	public static string copy="COPY";			
	public static string change="CHANGE";							
	public static string place="PLACE";				
	public static string polishes="POLISHES";							
	public static string rhinestones="RHINESTONES";					
	public static string stickers="STICKERS";								
	public static string rings="RINGS";			
	public static string buy="BUY ?";					
	public static string poses="POSES";		
	public static string background="BACKGROUNDS";	
	public static string finish ="FINISH";
	public static string share ="SHARE";
	public static string popUpFinish="DO YOU WANT TO SAVE THE DESIGN?";
	public static string shareText="Look at the fabulous nail designs I've made! What do you think of them?";
	public static string watchVideo="WATCH VIDEO";
	public static string downloadInstall="DOWNLOAD/INSTALL";
	public static string invite="INVITE";
	public static string visitPage="VISIT PAGE";
	public static string day="DAY";
	public static string dailyAwards="DAILY AWARDS";
	public static string back="BACK";
	public static string settings="SETTINGS";
	public static string logOut="LOG OUT";
	public static string soundOn="SOUND ON";
	public static string soundOff="SOUND OFF";
	public static string rate="RATE";

	public static string loginSuccesufull="Login successfull";
	public static string loginError="Login Error";
	public static string postImage="Image Posted!";
	public static string postError="Post Error!";

	/// <summary>
	/// Copied from logIn's default when the class is first initialised; RefreshTexts does not
	/// reassign it, so SetLogInOut shows whatever value it holds at that moment.
	/// </summary>
	public static string logInStatus=logIn;

	public static string noVideoAvailable="No Video Available!";
	public static string fortumo="Pay By Mobile";

	/// <summary>
	/// Public so they can be assigned on the component; GetFont chooses one of regularFont,
	/// fallBackFont and koreanFont.
	/// </summary>
	public Font regularFont,fallBackFont,ludFont,koreanFont;
	/// <summary>
	/// Maps a flag button's object name to a language suffix; filled in Awake.
	/// </summary>
	public static Dictionary<string, string> dicDugmeJezik;
	/// <summary>
	/// Reverse of dicDugmeJezik, used to find the flag object for the current suffix.
	/// </summary>
	public static Dictionary<string, string> dicJezikDugme;

	public static bool hasWhiteSpaces=true;
	public static bool languageActive=false;

	GameObject lang_freeCoins;
	GameObject lang_freeCoins_InApp0;
	GameObject lang_freeCoins_InApp1;
	GameObject lang_freeCoins_InApp2;
	GameObject lang_freeCoins_InApp3;
	GameObject lang_freeCoins_InApp4;
	GameObject lang_freeCoins_InApp5;
	GameObject lang_play;
	GameObject lang_removeAds;
	GameObject lang_restore;
	GameObject lang_collect;
	GameObject lang_newStr;
	GameObject lang_greatNewItems;
	GameObject lang_moreItems;
	GameObject lang_coming;
	GameObject lang_share;
	GameObject lang_imageSaved;
	GameObject lang_newItemRecived;
	GameObject lang_allItemsSake;
	GameObject lang_dailyRewards;
	GameObject lang_logIn;
	GameObject lang_logOut;
	Vector3 scaleSave;

	/// <summary>
	/// Builds both lookup tables, marks the object persistent, then destroys this instance if
	/// another LanguageManager already exists.
	/// </summary>
	void Awake(){
		dicDugmeJezik=new Dictionary<string, string>();
		// Each suffix must be unique, because the inversion below calls Add with these values as
		// keys, and Add throws on a duplicate key.
		dicDugmeJezik.Add("Izabrana zastava1","_tr");
		dicDugmeJezik.Add("Izabrana zastava2","_ru");
		dicDugmeJezik.Add("Izabrana zastava3","_el");
		dicDugmeJezik.Add("Izabrana zastava4","_ko");
		dicDugmeJezik.Add("Izabrana zastava5","_ms");
		dicDugmeJezik.Add("Izabrana zastava6","_pt");
		dicDugmeJezik.Add("Izabrana zastava7","_zh");
		dicDugmeJezik.Add("Izabrana zastava8","_de");
		dicDugmeJezik.Add("Izabrana zastava9","_fr");
		dicDugmeJezik.Add("Izabrana zastava10","_jp");
		dicDugmeJezik.Add("Izabrana zastava11","_usa");
		dicDugmeJezik.Add("Izabrana zastava12","_pl");
		dicDugmeJezik.Add("Izabrana zastava13","_se");
		dicDugmeJezik.Add("Izabrana zastava14","_rs");
		dicDugmeJezik.Add("Izabrana zastava15","_es");
		dicDugmeJezik.Add("Izabrana zastava16","_ita");
		dicDugmeJezik.Add("Izabrana zastava17","_ar");
		dicDugmeJezik.Add("Izabrana zastava18","_eng");
		dicDugmeJezik.Add("Izabrana zastava19","_id");

		dicJezikDugme=new Dictionary<string, string>();
		// Inverts the map, e.g. "_de" -> "Izabrana zastava8".
		foreach(string s in dicDugmeJezik.Keys){
			dicJezikDugme.Add(dicDugmeJezik[s],s);
		}

		// Renames the object so other code can find it with GameObject.Find("LanguageManager").
		transform.name="LanguageManager";
		DontDestroyOnLoad(gameObject);

		// Counts every live LanguageManager; when there is more than one, the new instance removes
		// itself and the persistent one stays. The static dictionaries were already rebuilt above,
		// but their content is the same.
		if (FindObjectsOfType(GetType()).Length>1){
			Destroy(gameObject);
		}

	}

	/// <summary>
	/// Restores the saved suffix, or "_eng" when none is stored, then relabels the menu. Because it
	/// looks up menu objects by name, the menu scene must be loaded.
	/// </summary>
	void Start () {
		if(PlayerPrefs.HasKey("choosenLanguage")){
			chosenLanguage=PlayerPrefs.GetString("choosenLanguage");
		}else{
			chosenLanguage="_eng";
		}
		Debug.Log("Language manager start - pokusava da setuje jezik");
		setChangeLanguageSceneMenu(chosenLanguage);
	}

	/// <summary>
	/// Re-runs Start when scene 0 loads, so the menu is relabelled each time the player returns to
	/// it.
	/// </summary>
	void OnLevelWasLoaded(int level){
		if(level==0){
			Start();
		}
	}

	/// <summary>
	/// Picks the font from chosenLanguage: "_eng" is in neither list and gets regularFont, "_ru"
	/// gets fallBackFont, and "_ko" gets koreanFont.
	/// </summary>
	Font GetFont(){
		Font f=regularFont;
		if(badLanguages.Contains(chosenLanguage)){
			f=fallBackFont;
		}else if(badLanguages2.Contains(chosenLanguage)){
			f=koreanFont;
		}
		return f;
	}

	/// <summary>
	/// Applies the current font, its material, a character size of 0.01 and the given text to a
	/// TextMesh object. AdjustFontSize runs last so it sees the final font and text. The object
	/// must have both a TextMesh and a Renderer.
	/// </summary>
	public void SetTextMesh(GameObject tempText,string text){
		Font f=GetFont();
		float value=0.01f;
		tempText.GetComponent<TextMesh>().font= f;
		// The renderer material is taken from the font so that its texture belongs to the font
		// just assigned.
		tempText.GetComponent<Renderer>().material= f.material;
		tempText.GetComponent<TextMesh>().characterSize=value;
		tempText.GetComponent<TextMesh>().text=text;
		tempText.GetComponent<TextMesh>().AdjustFontSize();
	}

	/// <summary>
	/// name is a flag button's object name; a name missing from dicDugmeJezik throws
	/// KeyNotFoundException.
	/// </summary>
	public void SetLanguageFromMainInterfejs(string name){
		setChangeLanguageSceneMenu(dicDugmeJezik[name]);
	}
	
	/// <summary>
	/// Saves the suffix, updates the flag sprite, reloads the strings, then relabels each menu
	/// label. Each GameObject.Find here must succeed, or the following GetComponent call throws, so
	/// this only works with the menu scene loaded.
	/// </summary>
	public void setChangeLanguageSceneMenu(string name){
		PlayerPrefs.SetString("choosenLanguage", name);
		PlayerPrefs.Save();
		chosenLanguage=name;
		// Copies the sprite of the flag button that matches the suffix onto the "Izabrana zastava"
		// indicator; the suffix must be a value in dicJezikDugme.
		GameObject.Find("Izabrana zastava").GetComponent<SpriteRenderer>().sprite= GameObject.Find(dicJezikDugme[chosenLanguage]).GetComponent<SpriteRenderer>().sprite;
		
		// Must run before the labels below are set, because they read the static strings that
		// RefreshTexts fills; GetFont also relies on chosenLanguage, which was set above.
		LanguageManager.RefreshTexts();
		Font f=GetFont();
		float value=0.01f;

		// The login button label is handed to FacebookManager on the "Server" object.
		GameObject.Find("Server").GetComponent<FacebookManager>().SetLoginButtonText(true);

		// The sound label text depends on SoundManager.soundOn, so SetSoundOn builds it.
		GameObject tempText=GameObject.Find("MENI prvi/Dugme Sound").transform.GetChild(0).gameObject;
		SetSoundOn(tempText);

		// The blocks below repeat the SetTextMesh steps inline for each named menu button.
		tempText=GameObject.Find("MENI prvi/Dugme New").transform.FindChild("New Text").gameObject;
		tempText.GetComponent<TextMesh>().font= f;
		tempText.GetComponent<Renderer>().material= f.material;
		tempText.GetComponent<TextMesh>().characterSize=value;
		tempText.GetComponent<TextMesh>().text=newText;
		tempText.GetComponent<TextMesh>().AdjustFontSize();

		tempText=GameObject.Find("MENI prvi/Dugme Load").transform.FindChild("New Text").gameObject;
		tempText.GetComponent<TextMesh>().font=f;
		tempText.GetComponent<Renderer>().material= f.material;
		tempText.GetComponent<TextMesh>().characterSize=value;
		tempText.GetComponent<TextMesh>().text=load;
		tempText.GetComponent<TextMesh>().AdjustFontSize();

		tempText=GameObject.Find("BackToMain").transform.FindChild("New Text").gameObject;
		tempText.GetComponent<TextMesh>().font= f;
		tempText.GetComponent<Renderer>().material= f.material;
		tempText.GetComponent<TextMesh>().characterSize=value;
		tempText.GetComponent<TextMesh>().text=back;
		tempText.GetComponent<TextMesh>().AdjustFontSize();

		tempText=GameObject.Find("MENI prvi/Dugme Rate").transform.FindChild("New Text").gameObject;
		tempText.GetComponent<TextMesh>().font= f;
		tempText.GetComponent<Renderer>().material= f.material;
		tempText.GetComponent<TextMesh>().characterSize=value;
		tempText.GetComponent<TextMesh>().text=rate;
		tempText.GetComponent<TextMesh>().AdjustFontSize();

		tempText=GameObject.Find("Popup  Log in").transform.FindChild("New Text").gameObject;
		tempText.GetComponent<TextMesh>().font= f;
		tempText.GetComponent<Renderer>().material= f.material;
		tempText.GetComponent<TextMesh>().characterSize=value;
		tempText.GetComponent<TextMesh>().text=logIn;
		tempText.GetComponent<TextMesh>().AdjustFontSize();

		// This button shows the settings text while on the menu; SetSettings with true switches it
		// to back.
		tempText=GameObject.Find("MENI prvi/Dugme inventori").transform.FindChild("New Text").gameObject;
		SetSettings(tempText,false);

		// The load album keeps its own labels and refreshes them itself.
		GameObject.Find("Load Album").GetComponent<LoadKarticeManager>().SetLanguage();
		Debug.Log("Setovao jezik");
	}

	/// <summary>
	/// Labels a button with either back (isBack true) or settings, using the current font rules.
	/// </summary>
	public void SetSettings(GameObject tempText,bool isBack){
		Font f=GetFont();
		float value=0.01f;
		tempText.GetComponent<TextMesh>().font= f;
		tempText.GetComponent<Renderer>().material= f.material;
		tempText.GetComponent<TextMesh>().characterSize=value;
		if(isBack){
			tempText.GetComponent<TextMesh>().text=back;
		}else{
			tempText.GetComponent<TextMesh>().text=settings;
		}
		tempText.GetComponent<TextMesh>().AdjustFontSize();
	}

	/// <summary>
	/// Writes logInStatus rather than logIn, so the label follows whatever status other code has
	/// stored.
	/// </summary>
	public void SetLogInOut(GameObject tempText){
		SetTextMesh(tempText,logInStatus);	
	}

	/// <summary>
	/// Shows soundOn or soundOff depending on the static SoundManager.soundOn flag at the moment of
	/// the call.
	/// </summary>
	public void SetSoundOn(GameObject tempText){
		Font f=GetFont();
		float value=0.01f;
		tempText.GetComponent<TextMesh>().font= f;
		tempText.GetComponent<Renderer>().material= f.material;
		tempText.GetComponent<TextMesh>().characterSize=value;
		if(SoundManager.soundOn){
			tempText.GetComponent<TextMesh>().text=soundOn;
		}else{
			tempText.GetComponent<TextMesh>().text=soundOff;
		}
		tempText.GetComponent<TextMesh>().AdjustFontSize();
	}

	public void SetDeleteSave(GameObject tempText){
		SetTextMesh(tempText,delete);
	}
	
	public void SetLoadSave(GameObject tempText){
		SetTextMesh(tempText,load);
	}
	
	public void SetBuyItemShop(GameObject tempText){
		SetTextMesh(tempText,buy);
	}

	/// <summary>
	/// Relabels the single "PopUpText" object: popUpFinish when isFinish is true, otherwise
	/// popUpShape.
	/// </summary>
	public void SetPopUpText(bool isFinish){
		Font f=GetFont();
		float value=0.01f;
		GameObject text=GameObject.Find("PopUpText");
		text.GetComponent<TextMesh>().font= f;
		text.GetComponent<Renderer>().material= f.material;
		text.GetComponent<TextMesh>().characterSize=value;
		if(isFinish){
			text.GetComponent<TextMesh>().text=popUpFinish;
		}else{
			text.GetComponent<TextMesh>().text=popUpShape;
		}
		text.GetComponent<TextMesh>().AdjustFontSize();
	}

	/// <summary>
	/// Relabels the painting scene's next and previous buttons through the InterfejsAnimacije
	/// component on "Interfejs kamera"; the text is the first child of each button.
	/// </summary>
	public void setChangeLanguageSceneFarbanje(){
		GameObject tempText=GameObject.Find("Interfejs kamera").GetComponent<InterfejsAnimacije>().nextMain.transform.GetChild(0).gameObject;
		SetTextMesh(tempText,finish);
		tempText=GameObject.Find("Interfejs kamera").GetComponent<InterfejsAnimacije>().previousMain.transform.GetChild(0).gameObject;
		SetTextMesh(tempText,mainMenu);
	}

	/// <summary>
	/// Relabels the painting interface. Every object looked up by name must exist, except "Visit",
	/// which is checked first, and the login button, which is relabelled only while active.
	/// </summary>
	public void setChangeLanguageSceneFarbanjeInterface(){
		Font f=GetFont();
		float value=0.01f;
		GameObject tempText=GameObject.Find("Reset").transform.FindChild("New Text").gameObject;
		tempText.GetComponent<TextMesh>().font=f;
		tempText.GetComponent<Renderer>().material= f.material;
		tempText.GetComponent<TextMesh>().characterSize=value;
		tempText.GetComponent<TextMesh>().text=reset;
		tempText.GetComponent<TextMesh>().AdjustFontSize();

		tempText=GameObject.Find("Undo").transform.FindChild("New Text").gameObject;
		tempText.GetComponent<TextMesh>().font=f;
		tempText.GetComponent<Renderer>().material= f.material;
		tempText.GetComponent<TextMesh>().characterSize=value;
		tempText.GetComponent<TextMesh>().text=undo;
		tempText.GetComponent<TextMesh>().AdjustFontSize();

		tempText=GameObject.Find("Copy").transform.FindChild("New Text").gameObject;
		tempText.GetComponent<TextMesh>().font=f;
		tempText.GetComponent<Renderer>().material= f.material;
		tempText.GetComponent<TextMesh>().characterSize=value;
		tempText.GetComponent<TextMesh>().text=copy;
		tempText.GetComponent<TextMesh>().AdjustFontSize();

		tempText=GameObject.Find("ResetAll").transform.FindChild("New Text").gameObject;
		tempText.GetComponent<TextMesh>().font=f;
		tempText.GetComponent<Renderer>().material= f.material;
		tempText.GetComponent<TextMesh>().characterSize=value;
		tempText.GetComponent<TextMesh>().text=resetAll;
		tempText.GetComponent<TextMesh>().AdjustFontSize();

		tempText=GameObject.Find("Change").transform.FindChild("New Text").gameObject;
		tempText.GetComponent<TextMesh>().font=f;
		tempText.GetComponent<Renderer>().material= f.material;
		tempText.GetComponent<TextMesh>().characterSize=value;
		tempText.GetComponent<TextMesh>().text=change;
		tempText.GetComponent<TextMesh>().AdjustFontSize();


		tempText=GameObject.Find("Place").transform.FindChild("New Text").gameObject;
		tempText.GetComponent<TextMesh>().font=f;
		tempText.GetComponent<Renderer>().material= f.material;
		tempText.GetComponent<TextMesh>().characterSize=value;
		tempText.GetComponent<TextMesh>().text=place;
		tempText.GetComponent<TextMesh>().AdjustFontSize();

		tempText=GameObject.Find("Tekst nakit").transform.FindChild("New Text").gameObject;
		tempText.GetComponent<TextMesh>().font=f;
		tempText.GetComponent<Renderer>().material= f.material;
		tempText.GetComponent<TextMesh>().characterSize=value;
		tempText.GetComponent<TextMesh>().text=rings;
		tempText.GetComponent<TextMesh>().AdjustFontSize();	

		tempText=GameObject.Find("Tekst stikeri").transform.FindChild("New Text").gameObject;
		tempText.GetComponent<TextMesh>().font=f;
		tempText.GetComponent<Renderer>().material= f.material;
		tempText.GetComponent<TextMesh>().characterSize=value;
		tempText.GetComponent<TextMesh>().text=stickers;
		tempText.GetComponent<TextMesh>().AdjustFontSize();


		tempText=GameObject.Find("Tekst cirkoni").transform.FindChild("New Text").gameObject;
		tempText.GetComponent<TextMesh>().font=f;
		tempText.GetComponent<Renderer>().material= f.material;
		tempText.GetComponent<TextMesh>().characterSize=value;
		tempText.GetComponent<TextMesh>().text=rhinestones;
		tempText.GetComponent<TextMesh>().AdjustFontSize();

		// The polish label is reached through its "KATEGORIJE" parent instead of a direct Find by
		// its own name.
		tempText=GameObject.Find("KATEGORIJE").transform.FindChild("Tekst lakovi").FindChild("New Text").gameObject;
		tempText.GetComponent<TextMesh>().font=f;
		tempText.GetComponent<Renderer>().material= f.material;
		tempText.GetComponent<TextMesh>().characterSize=value;
		tempText.GetComponent<TextMesh>().text=polishes;
		tempText.GetComponent<TextMesh>().AdjustFontSize();

		tempText=GameObject.Find("POZE").transform.FindChild("New Text").gameObject;
		tempText.GetComponent<TextMesh>().font=f;
		tempText.GetComponent<Renderer>().material= f.material;
		tempText.GetComponent<TextMesh>().characterSize=value;
		tempText.GetComponent<TextMesh>().text=poses;
		tempText.GetComponent<TextMesh>().AdjustFontSize();

		tempText=GameObject.Find("POZADINE").transform.FindChild("New Text").gameObject;
		tempText.GetComponent<TextMesh>().font=f;
		tempText.GetComponent<Renderer>().material= f.material;
		tempText.GetComponent<TextMesh>().characterSize=value;
		tempText.GetComponent<TextMesh>().text=background;
		tempText.GetComponent<TextMesh>().AdjustFontSize();

		// For these buttons the label sits under the first child, not directly under the button.
		tempText=GameObject.Find("Watch video").transform.GetChild(0).FindChild("New Text").gameObject;
		tempText.GetComponent<TextMesh>().font=f;
		tempText.GetComponent<Renderer>().material= f.material;
		tempText.GetComponent<TextMesh>().characterSize=value;
		tempText.GetComponent<TextMesh>().text=watchVideo;
		tempText.GetComponent<TextMesh>().AdjustFontSize();

		tempText=GameObject.Find("Download").transform.GetChild(0).FindChild("New Text").gameObject;
		tempText.GetComponent<TextMesh>().font=f;
		tempText.GetComponent<Renderer>().material= f.material;
		tempText.GetComponent<TextMesh>().characterSize=value;
		tempText.GetComponent<TextMesh>().text=downloadInstall;
		tempText.GetComponent<TextMesh>().AdjustFontSize();

		// The in-app purchase holder's name comes from Parser, so the object is found by that name
		// rather than a fixed one.
		InAppLogic logicInApp=GameObject.Find(Parser.GetInAppHolderName()).GetComponent<InAppLogic>();

		// An inactive login button is left with its current text.
		if(logicInApp.login.activeSelf){
			tempText=logicInApp.login.transform.GetChild(0).FindChild("New Text").gameObject;
			tempText.GetComponent<TextMesh>().font=f;
			tempText.GetComponent<Renderer>().material= f.material;
			tempText.GetComponent<TextMesh>().characterSize=value;
			tempText.GetComponent<TextMesh>().text=logIn;
			tempText.GetComponent<TextMesh>().AdjustFontSize();
		}

		tempText=logicInApp.invate.transform.GetChild(0).FindChild("New Text").gameObject;
		tempText.GetComponent<TextMesh>().font=f;
		tempText.GetComponent<Renderer>().material= f.material;
		tempText.GetComponent<TextMesh>().characterSize=value;
		tempText.GetComponent<TextMesh>().text=invite;
		tempText.GetComponent<TextMesh>().AdjustFontSize();

		tempText=logicInApp.share.transform.GetChild(0).FindChild("New Text").gameObject;
		tempText.GetComponent<TextMesh>().font=f;
		tempText.GetComponent<Renderer>().material= f.material;
		tempText.GetComponent<TextMesh>().characterSize=value;
		tempText.GetComponent<TextMesh>().text=share;
		tempText.GetComponent<TextMesh>().AdjustFontSize();

		if(GameObject.Find("Visit")!=null){
			tempText=GameObject.Find("Visit").transform.GetChild(0).FindChild("New Text").gameObject;
			tempText.GetComponent<TextMesh>().font=f;
			tempText.GetComponent<Renderer>().material= f.material;
			tempText.GetComponent<TextMesh>().characterSize=value;
			tempText.GetComponent<TextMesh>().text=visitPage;
			tempText.GetComponent<TextMesh>().AdjustFontSize();
		}

		// The DailyRewards object carries the TextMesh itself, so no child lookup is needed.
		tempText=GameObject.Find("DailyRewards");
		tempText.GetComponent<TextMesh>().font=f;
		tempText.GetComponent<Renderer>().material= f.material;
		tempText.GetComponent<TextMesh>().characterSize=value;
		tempText.GetComponent<TextMesh>().text=dailyAwards;
		tempText.GetComponent<TextMesh>().AdjustFontSize();

		// The background shop refreshes its own card labels after the rest of the interface.
		GameObject.Find("Polica za kupovinu pozadina").GetComponent<ShopKarticeManager>().SetLanguage();
	
	}


	/// <summary>
	/// Plays the "Language ulazi" clip backwards, starting from almost its end, to hide the
	/// language panel; it does nothing if the panel is already closed.
	/// </summary>
	public void closeLanguages(){
		if(languageActive){
			transform.GetChild(0).GetChild(0).GetComponent<Animation>()["Language ulazi"].normalizedTime=0.9999f;
			transform.GetChild(0).GetChild(0).GetComponent<Animation>()["Language ulazi"].speed=-1f;
			transform.GetChild(0).GetChild(0).GetComponent<Animation>().Play("Language ulazi");
			languageActive=false;
		}
	}

	/// <summary>
	/// Plays the same clip forwards from its start to show the panel; if the panel is already open
	/// it closes it instead, so repeated calls toggle it.
	/// </summary>
	public void openLanguages(){
		if(!languageActive){
			transform.GetChild(0).GetChild(0).GetComponent<Animation>()["Language ulazi"].normalizedTime=0;
			transform.GetChild(0).GetChild(0).GetComponent<Animation>()["Language ulazi"].speed=1f;
			transform.GetChild(0).GetChild(0).GetComponent<Animation>().Play("Language ulazi");
			languageActive=true;
		}else{
			closeLanguages();
		}
	}

	/// <summary>
	/// Onoff 1 stores the current scale and shrinks the button to 80%, e.g. (1,1,1) becomes
	/// (0.8,0.8,0.8); any other value restores the stored scale. Only one scale is stored, so each
	/// press must be followed by its release before another button is pressed.
	/// </summary>
	void AnimateButton(GameObject btn,int Onoff){
		if(Onoff==1){
			scaleSave=btn.transform.localScale;
			btn.transform.localScale=scaleSave*0.8f;
		}else{
			btn.transform.localScale=scaleSave;
		}
	}
	
	/// <summary>
	/// Casts a ray from this object's Camera through the screen point and returns the first object
	/// hit within 500 units, or null if nothing is hit. The object must have a Camera component.
	/// </summary>
	GameObject RaycastFunct(Vector3 v){
		Ray r= gameObject.GetComponent<Camera>().ScreenPointToRay(v+Vector3.forward*10f);
		RaycastHit hit;
		if(Physics.Raycast(r, out hit,500)){
			return hit.transform.gameObject;
		}else{
			return null;
		}
	}

	/// <summary>
	/// Loads "XML/Language/Language" plus the suffix, e.g. "XML/Language/Language_de", and copies
	/// the root's child elements into the static strings by index.
	/// </summary>
	public static void RefreshTexts(){		
		TextAsset ta=(TextAsset)Resources.Load("XML/Language/Language"+chosenLanguage);
		// With no resource for the suffix, all strings keep their previous values and the Arabic
		// pass below is skipped.
		if(ta==null)
			return;
		XElement xml=XElement.Parse(ta.ToString());
		IEnumerable<XElement> enlist=xml.Elements();
		// If the XML has fewer than 44 children, ElementAt throws at the first missing index. The
		// fields before that index are updated, the rest keep their previous values, and the catch
		// only logs. For example, with 40 elements the fields from postImage onward stay
		// unchanged.
		try{
			newText=enlist.ElementAt(0).Value;
			loadDesign=enlist.ElementAt(1).Value;
			logIn=enlist.ElementAt(2).Value;
			removeAds=enlist.ElementAt(3).Value;
			restore=enlist.ElementAt(4).Value;
			load=enlist.ElementAt(5).Value;
			delete=enlist.ElementAt(6).Value;
			mainMenu=enlist.ElementAt(7).Value;
			popUpShape=enlist.ElementAt(8).Value;
			reset=enlist.ElementAt(9).Value;
			undo=enlist.ElementAt(10).Value;
			resetAll=enlist.ElementAt(11).Value;
			copy=enlist.ElementAt(12).Value;
			change=enlist.ElementAt(13).Value;
			place=enlist.ElementAt(14).Value;
			polishes=enlist.ElementAt(15).Value;
			rhinestones=enlist.ElementAt(16).Value;
			stickers=enlist.ElementAt(17).Value;
			rings=enlist.ElementAt(18).Value;
			buy=enlist.ElementAt(19).Value;
			poses=enlist.ElementAt(20).Value;
			background=enlist.ElementAt(21).Value;
			finish=enlist.ElementAt(22).Value;
			share=enlist.ElementAt(23).Value;
			popUpFinish=enlist.ElementAt(24).Value;
			shareText=enlist.ElementAt(25).Value;
			watchVideo=enlist.ElementAt(26).Value;
			downloadInstall=enlist.ElementAt(27).Value;
			invite=enlist.ElementAt(28).Value;
			visitPage=enlist.ElementAt(29).Value;
			day=enlist.ElementAt(30).Value;
			dailyAwards=enlist.ElementAt(31).Value;
			back=enlist.ElementAt(32).Value;
			settings=enlist.ElementAt(33).Value;
			logOut=enlist.ElementAt(34).Value;
			soundOn=enlist.ElementAt(35).Value;
			soundOff=enlist.ElementAt(36).Value;
			rate=enlist.ElementAt(37).Value;
			loginSuccesufull=enlist.ElementAt(38).Value;
			loginError=enlist.ElementAt(39).Value;
			postImage=enlist.ElementAt(40).Value;
			postError=enlist.ElementAt(41).Value;
			noVideoAvailable=enlist.ElementAt(42).Value;
			fortumo=enlist.ElementAt(43).Value;
		}catch(System.Exception ex){
			Debug.Log("Error XML parssing....");
		}
		
		// For "_ar" each loaded string is passed through ArabicFixer.Fix, after loading and before
		// any label reads it.
		if(chosenLanguage=="_ar"){
			newText=ArabicFixer.Fix(newText,false,false);
			loadDesign=ArabicFixer.Fix(loadDesign,false,false);
			logIn=ArabicFixer.Fix(logIn,false,false);
			removeAds=ArabicFixer.Fix(removeAds,false,false);
			restore=ArabicFixer.Fix(restore,false,false);
			load=ArabicFixer.Fix(load,false,false);
			delete=ArabicFixer.Fix(delete,false,false);
			mainMenu=ArabicFixer.Fix(mainMenu,false,false);
			popUpShape=ArabicFixer.Fix(popUpShape,false,false);
			reset=ArabicFixer.Fix(reset,false,false);
			undo=ArabicFixer.Fix(undo,false,false);
			resetAll=ArabicFixer.Fix(resetAll,false,false);
			copy=ArabicFixer.Fix(copy,false,false);
			change=ArabicFixer.Fix(change,false,false);
			place=ArabicFixer.Fix(place,false,false);
			polishes=ArabicFixer.Fix(polishes,false,false);
			rhinestones=ArabicFixer.Fix(rhinestones,false,false);
			stickers=ArabicFixer.Fix(stickers,false,false);
			rings=ArabicFixer.Fix(rings,false,false);
			buy=ArabicFixer.Fix(buy,false,false);
			poses=ArabicFixer.Fix(poses,false,false);
			background=ArabicFixer.Fix(background,false,false);
			finish=ArabicFixer.Fix(finish,false,false);
			share=ArabicFixer.Fix(share,false,false);
			popUpFinish=ArabicFixer.Fix(popUpFinish,false,false);
			shareText=ArabicFixer.Fix(shareText,false,false);
			watchVideo=ArabicFixer.Fix(watchVideo,false,false);
			downloadInstall=ArabicFixer.Fix(downloadInstall,false,false);
			invite=ArabicFixer.Fix(invite,false,false);
			visitPage=ArabicFixer.Fix(visitPage,false,false);
			day=ArabicFixer.Fix(day,false,false);
			dailyAwards=ArabicFixer.Fix(dailyAwards,false,false);
			back=ArabicFixer.Fix(back,false,false);
			settings=ArabicFixer.Fix(settings,false,false);
			logOut=ArabicFixer.Fix(logOut,false,false);
			soundOn=ArabicFixer.Fix(soundOn,false,false);
			soundOff=ArabicFixer.Fix(soundOff,false,false);
			rate=ArabicFixer.Fix(rate,false,false);
			loginSuccesufull=ArabicFixer.Fix(loginSuccesufull,false,false);
			loginError=ArabicFixer.Fix(loginError,false,false);
			postImage=ArabicFixer.Fix(postImage,false,false);
			postError=ArabicFixer.Fix(postError,false,false);
			noVideoAvailable=ArabicFixer.Fix(noVideoAvailable,false,false);
			fortumo=ArabicFixer.Fix(fortumo,false,false);
		}
	}

	/// <summary>
	/// Returns the characters of dText in reverse order, e.g. "abc" gives "cba"; an empty string
	/// gives an empty string.
	/// </summary>
	static string MergeToString(string dText){
		string dReturnString = string.Empty;
		foreach (var x in dText.Reverse()){
			dReturnString += x;
		}
		return dReturnString;
	}
}
