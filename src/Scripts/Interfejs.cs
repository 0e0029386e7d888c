/*
 * Runs the nail-painting screen's interface from the camera this component sits on. Each frame,
 * Update handles Escape and on-screen keyboard polling first. It then handles at most one mouse
 * phase: press, release or held drag. Press and release are each raycast, and an action runs only
 * when both hits carry the same object name; the code then dispatches on that name to painting,
 * sticker, jewel, copy, shop, share and reward components looked up by scene name. Static flags
 * set on press drive sticker zoom or rotation during the drag, and ResetModeFlags clears all of
 * them 0.1 s after release. Awake caches components, and Start then lays the panels out against
 * the screen edges and aspect ratio.
 */
using System;
using System.Collections;
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using ArabicSupport;

/// <summary>
/// Needs a Camera on the same GameObject, because raycasts, screen-to-world placement and the
/// drag's aspect division all call GetComponent&lt;Camera&gt;() on itself.
/// </summary>
public class Interfejs : MonoBehaviour
{
	
	/// <summary>
	/// -1 means the five copy buttons are hidden and 0 means they are shown with no source picked.
	/// Values 1 to 5 are the number parsed from the chosen 'Copy dugme_N' source button.
	/// </summary>
	public static  int copyActiveState = -1;//ID presovanog na kopiranju
	
	/// <summary>
	/// Keeps the pressed 'NoktiShape_' name so the shape can still be applied after the
	/// confirmation popup's OK. Substring(11) strips that 11-character prefix, so 'NoktiShape_3'
	/// gives '3'.
	/// </summary>
	private string lastShapePressed = string.Empty;
	
	/// <summary>
	/// Set on mouse down and kept until the next press, so the release handler can undo the press
	/// scaling on it and compare its name with releasedItem.
	/// </summary>
	private GameObject clickedItem;//PreSuu kliknuti item
	
	/// <summary>
	/// Set on mouse up. An action fires only when its name equals clickedItem's, so moving off a
	/// button before releasing cancels the click.
	/// </summary>
	private GameObject releasedItem;//Item na kome se otpustio
	
	private FarbanjeManager farbanjeManager;//Skripta koja sadr lakiranje
	
	private Stikerovanje stikerovanje;//Skripta koja sadri funkcionalnosti stikera
	
	private StikerManager stikerManager;//Skripta koja sadri liste stikera nokta
	
	private  Jewelovanje jewelovanje;//Skripta koja sadri funkcionalnosti nakita

	private InterfejsAnimacije interfejsAnimacije;//Skripta koja sadri metode za animiranje interfejsa
	
	private GameObject stikerComandHolder;//Holder UI komandi za stikerovanje
	
	private GameObject jewelEditComandHolder;//Holder UI komandi za jewel edit
	
	/// <summary>
	/// Set when a press lands on 'StikerRotation'. While the button is held, the drag branch of
	/// Update turns horizontal movement into RotateStiker calls, and ResetModeFlags clears it after
	/// release.
	/// </summary>
	public static bool isStikerRotationMode = false;//Da li je ukljuen rotation mode na stikeru
	
	public static bool isStikerZoomMode = false;//Da li je ukljuen zoom mode na stikeru
	
	/// <summary>
	/// The remove and copy flags are only set on press and cleared after release; this class itself
	/// does not read them.
	/// </summary>
	public static bool isStikerRemovePresed = false;//Ukljucuje se ako se pritisne dugme za brisanje stikera
	
	public static bool isStikerCopyPresed = false;//Ukljucuje se ako se pritisne dugme za kopiranje stikera
	
	public static bool isJewelRemovePresed = false;//Ukljucuje se ako se pritisne dugme za brisanje nakita
	
	private GameObject holderJewelComand;//Holder komande za selektovanje prsta za koji se nalepljuje nakit

	/// <summary>
	/// Anchor for drag deltas: the position of the press or of the last applied zoom/rotate step.
	/// It moves to the current mouse after each step, so each delta covers only the movement since
	/// the previous step.
	/// </summary>
	private Vector3 prethodnaPozicija;//Koristi se za racunanje zooma ili rotacije stikera u toku miu povlacenja
	
	private GameObject undoButton;//Dugme za undo akciju kist
	
	public float offset = 0.44f;//Koristi se za offsetovanje objekata iz UI
	
	/// <summary>
	/// The three dot buttons work as a radio group: ResetTackiceSprite gives all three the hollow
	/// sprite, then the chosen one gets the full sprite.
	/// </summary>
	public Sprite tackaPuna;//Puna tacka za tacke kist
	public Sprite tackaSuplja;//Suplja tacka za tacke kist
	
	private GameObject tackica1;//1 Za setovanje sprite-a
	private GameObject tackica2;//2 Za setovanje sprite-a
	private GameObject tackica3;//3 Za setovanje sprite-a
	
	/// <summary>
	/// Non-null only while the share keyboard is open. Update uses this to send Escape to
	/// HideTastatura and to poll the typed text and the done state.
	/// </summary>
	TouchScreenKeyboard keyBoard;
	/// <summary>
	/// Last text seen from the keyboard. Update compares it with keyBoard.text and schedules a
	/// re-wrap only when the two differ; PostaviText also wraps this initial value two seconds
	/// after Awake.
	/// </summary>
	private string keyboardText = "Share photo.";
	
	private GameObject postText;//Text Mesh tekst na editoru gde se kuca tekst za post
	
	/// <summary>
	/// Set to "2", "1" or "0" by share1, share2 and share3. Read when the keyboard reports done, to
	/// choose which Android share method to call.
	/// </summary>
	private string shareType = "0";//Odabrana dugmad za sharovanje 0 fb ,1 twitter, 2 insta
	
	/// <summary>
	/// Cleared at the start of SetScreenShootShare and filled from the screen a frame later, before
	/// being passed to SavePicture.
	/// </summary>
	private Texture2D textureToSave;//Textura za snimak ekrana koja se cuva
	
	/// <summary>
	/// When true, the next Update reruns OffsetInterfejsa once and clears it. OffsetInterfejsa
	/// multiplies the current scales, so each rerun with aspect above 0.7 applies the factor again:
	/// 1.0 becomes 0.8, then 0.64.
	/// </summary>
	public bool promenaParametara = false;
	/// <summary>
	/// Must be true for OnVideoFinished to grant coins; it starts true.
	/// </summary>
	private bool isZone = true;
	
	/// <summary>
	/// These three identifiers are filled from the Aplikacija component by Initialize.
	/// </summary>
	private string zoneID;
	private string v4vcID;
	private string appID;

	/// <summary>
	/// Screen height divided by width, set in OffsetInterfejsa. Above 0.7 (768/1024 = 0.75, for
	/// example) the panels are shrunk and the gem picker is shifted right when placed.
	/// </summary>
	private float aspectRatio;//visina ekranazadeljenja sa sirinom ekrana
	   
    
    /// <summary>
    /// Resolves components by scene object name before any Start runs. If one of these names is
    /// missing, Find returns null and the chained call throws, stopping the rest of Awake.
    /// </summary>
    void Awake()
    {
    	Debug.Log("Awake");
    	prethodnaPozicija = new Vector3(0.0f,0.0f,0.0f);
    	
    	// The painting, sticker list, sticker edit and jewel components all live on the same
    	// 'Farbanje' object.
    	farbanjeManager =  GameObject.Find ("Farbanje").GetComponent<FarbanjeManager>();
		stikerovanje = GameObject.Find("Farbanje").GetComponent<Stikerovanje>();
		stikerManager = GameObject.Find("Farbanje").GetComponent<StikerManager>();
		jewelovanje = GameObject.Find ("Farbanje").GetComponent<Jewelovanje>();
		stikerComandHolder = GameObject.Find("StikerComandHolder").gameObject;
    	jewelEditComandHolder = GameObject.Find("JewelEditComandHolder").gameObject;
    	holderJewelComand = GameObject.Find("HolderJewelComand").gameObject;
    	postText = GameObject.Find("TextEditor").gameObject;
    	
        // Wraps the initial keyboardText into the post TextMesh two seconds after load, without
        // waiting for a keyboard to open.
        Invoke("PostaviText", 2f);
    }

	/// <summary>
	/// Runs after every Awake, so the cached references are available. It sets language texts,
	/// hides the jewel finger picker and the undo button by moving them, lays out the panels, and
	/// prepares the button animations.
	/// </summary>
	void Start () {
     	Debug.Log("Start");
		GameObject.Find("LanguageManager").GetComponent<LanguageManager>().setChangeLanguageSceneFarbanjeInterface();
		HideHolderJewelComand();//Uvek je inicijalno (ako pre ne podesi)
		
		interfejsAnimacije = gameObject.GetComponent<InterfejsAnimacije>();//Refreca
		//Undo dugme se pocinje  gasiti na pocetku je u praznom stanju flag na false
		undoButton = GameObject.Find("Undo").gameObject;
		// HideUndoButton moves undoButton, so the button has to be found before this call.
		HideUndoButton();
		
		//Tackice se instanciraju kao ref
		tackica1 = GameObject.Find("tackica 1");
		tackica2 = GameObject.Find("tackica 2");
		tackica3 = GameObject.Find("tackica 3");
		
		// Uses this camera to convert the screen edges into world x, so the panel positions follow
		// the current resolution.
		OffsetInterfejsa();
		
		// Calls Next on the interface animation component after one second, advancing the
		// interface one step.
		interfejsAnimacije.Invoke("Next",1);
		undoButton.GetComponent<Animation>().SetOnStart("Edit izlazi");
		
		GameObject.Find("Reset").GetComponent<Animation>().SetOnStart("Edit izlazi");
		
		GameObject.Find("Hand").GetComponent<Animation>().SetOnStart("Edit izlazi");
		GameObject.Find("HandRight").GetComponent<Animation>().SetOnStart("Edit izlazi");
		GameObject.Find("Copy").GetComponent<Animation>().SetOnStart("Edit izlazi");
		GameObject.Find("ResetAll").GetComponent<Animation>().SetOnStart("Edit izlazi");
		
		GameObject.Find("cirkon interfejs").gameObject.GetComponent<Animation>().SetOnStart("Cirkon interfejs izlazi");
		// The copy-paste catcher starts without a collider, so it cannot take clicks until the
		// Copy button enables it.
		GameObject.Find("Copy paste").GetComponent<BoxCollider>().enabled = false;
		
		MyPlayer.SetPlayer();
		
		// The object found by that name is deactivated here; after this, GameObject.Find no longer
		// returns it, because Find skips inactive objects.
		GameObject.Find("Fortumo").SetActive(false);
	}
	
	/// <summary>
	/// Pins each side panel to a screen edge: ScreenToWorldPoint of pixel x 0 or Screen.width gives
	/// the world x of that edge, and a fixed world offset is added while y and z are kept. On
	/// screens with height/width above 0.7, the panels are also scaled by 0.8 and the gem picker by
	/// 0.7.
	/// </summary>
	void OffsetInterfejsa()
	{
		GameObject go = GameObject.Find("Interfejs LEFT").gameObject;
		// World x of the left screen edge plus 0.68 units.
		go.transform.position = new Vector3(GetComponent<Camera>().ScreenToWorldPoint(Vector3.zero).x + 0.68f,go.transform.position.y,go.transform.position.z);
		// The cast comes before the division; int divided by int would truncate, so 768/1024 would
		// give 0 instead of 0.75.
		aspectRatio = (float)Screen.height / Screen.width;
		Debug.Log("------------------------------------------------------------------- " + aspectRatio);
		if(aspectRatio > 0.7f)
		{
			// On the left, only the brush holder child is scaled, not the whole panel.
			go = go.transform.FindChild("Cetkice Holder").gameObject;
			go.transform.localScale = new Vector3(go.transform.localScale.x * 0.8f,go.transform.localScale.y * 0.8f,go.transform.localScale.z * 0.8f);
		}
		
		go = GameObject.Find("Interfejs RIGHT").gameObject;
		// World x of the right screen edge plus 0.44 units; on tall screens only the moving child
		// of this panel is scaled.
		go.transform.position = new Vector3(GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Screen.width,0,0)).x + 0.44f,go.transform.position.y,go.transform.position.z);
		if(aspectRatio > 0.7f)
		{
			go = go.transform.FindChild("Interfejs Desni koj se krece").gameObject;
			go.transform.localScale = new Vector3(go.transform.localScale.x * 0.8f,go.transform.localScale.y * 0.8f,go.transform.localScale.z * 0.8f);
		}
		
		go = GameObject.Find("Interfejs kartice levo").gameObject;
		// The card panels sit further out: 2.94 units left of the left edge and 2.67 units right
		// of the right edge. They are scaled as a whole.
		go.transform.position = new Vector3(GetComponent<Camera>().ScreenToWorldPoint(Vector3.zero).x + -2.94f,go.transform.position.y,go.transform.position.z);
		if(aspectRatio > 0.7f)
		{
			go.transform.localScale = new Vector3(go.transform.localScale.x * 0.8f,go.transform.localScale.y * 0.8f,go.transform.localScale.z * 0.8f);
		}
		
		go = GameObject.Find("Interfejs kartice desno").gameObject;
		go.transform.position = new Vector3(GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Screen.width,0,0)).x + 2.67f,go.transform.position.y,go.transform.position.z);
		if(aspectRatio > 0.7f)
		{
			go.transform.localScale = new Vector3(go.transform.localScale.x * 0.8f,go.transform.localScale.y * 0.8f,go.transform.localScale.z * 0.8f);
		}
		
		go = GameObject.Find("cirkon interfejs").gameObject;
		if(aspectRatio > 0.7f)
		{
			// The gem picker is scaled harder than the other panels, by 0.7, so a scale of 1.0
			// becomes 0.7.
			go.transform.localScale = new Vector3(go.transform.localScale.x * 0.7f,go.transform.localScale.y * 0.7f,go.transform.localScale.z * 0.7f);
		}
	}
	
	/// <summary>
	/// Within one frame: the layout refresh runs first, then either Escape handling or keyboard
	/// polling, then one of press, release or held-drag handling. The three mouse branches form an
	/// if/else-if chain, so a press and a release in the same frame handle only the press.
	/// </summary>
	void Update () {
		
		if(promenaParametara)
		{
			OffsetInterfejsa();
			promenaParametara = false;
		}
		
		// Escape closes only the topmost open layer, checked in this order: in-app overlay,
		// keyboard, share panel, shop, camera target, then the previous interface page.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Debug.Log("Input.GetKeyUp(KeyCode.Escape)");
			// Find returns null for objects that are missing or inactive, so the presence of these
			// mask objects works as an 'is open' test.
			if(GameObject.Find("MaskaInAppInterface") != null)
			{
				GameObject.Find(Parser.GetInAppHolderName()).GetComponent<InAppLogic>().HideInAppHolder();
			}
			else if(keyBoard != null)
			{
				Debug.Log("1. Input.GetKeyUp(KeyCode.Escape)");
				HideTastatura();
			}
			else if(GameObject.Find("PHOTO MODE SHARE").GetComponent<Renderer>().enabled)
			{
				Debug.Log("2. Input.GetKeyUp(KeyCode.Escape)");
				GameObject.Find("PHOTO MODE SHARE").GetComponent<Animator>().SetInteger("Flag", 2);
			}
			else if(GameObject.Find("MaskaScroll") != null)
			{
				GameObject.Find("Ceo SHOP").GetComponent<Animation>().PlayFromEnd("SHOP izlazi");
				if(ShopKarticeManager.pressedShopItem != null)
				{
					ShopKarticeManager.pressedShopItem.HideBuyHolder();
					ShopKarticeManager.pressedShopItem = null;
				}
			}
			else if(GameObject.Find("Main Camera").GetComponent<AnimationSaka>().Target != 0)
			{
				Debug.Log("3. Input.GetKeyUp(KeyCode.Escape)");
				GameObject.Find("Main Camera").GetComponent<AnimationSaka>().Target = 0;
			}
			else if(GameObject.Find("Previous") != null)
			{
				Debug.Log("4. Input.GetKeyUp(KeyCode.Escape)");
				interfejsAnimacije.Previous();
			}
		}
		else if(keyBoard != null)	//Obrada za kucanje
		{
			// Wraps again only when the text has changed; the tiny Invoke delay runs PostaviText
			// after this Update, not inside it.
			if (keyboardText != keyBoard.text)
			{
				keyboardText = keyBoard.text;
				Invoke("PostaviText",0.001f);
			}

			// HideTastatura runs first and nulls keyBoard, so polling stops next frame; then the
			// post is shared by shareType, and a value other than 0 to 2 shares nothing.
			if (keyBoard.done)
			{
				Debug.Log("keyBoard.done");
				HideTastatura();
				switch(shareType)
				{
					case "0":
					ShareTo("ShareToFacebook");
					break;
					case "1":
					ShareTo("ShareToTwitter");
					break;
					case "2":
					ShareTo("ShareToInstagram");
					break;
				}
			}
		}
		
		// On press, the position is kept for drag deltas, the hit object is stored, mode flags are
		// set, and buttons on the whitelist grow by 1.2 as feedback.
		if(Input.GetMouseButtonDown(0))//Pocinje sa pritiskom klika
		{
			prethodnaPozicija = Input.mousePosition;//radi operacije nad povlacenjem stikera
			
			clickedItem = RaycastFunction(Input.mousePosition);//Odredjuje PreSuo i otpustania
			
			if(clickedItem != null)//Upao na neki item
			{
				// A blocker hit ends Update for this frame. clickedItem still holds the blocker,
				// so the matching release returns early too and no action runs.
				if(clickedItem.name == "2D_Blocker" || clickedItem.name == "3D_Blocker")//Animacija je u toku
				{
					return;
				}
				// Only the object under the press decides which sticker or jewel flag is raised;
				// at most one matches, since the names differ.
				if(clickedItem.name == "StikerRotation")//Da li je presao na Rotaciju stikera
				{
					isStikerRotationMode = true;
				}
				else if(clickedItem.name == "StikerZoom")
				{
					isStikerZoomMode = true;
				}
				else if(clickedItem.name == "StikerRemove")
				{
					isStikerRemovePresed = true;
				}
				else if(clickedItem.name == "StikerCopy")
				{
					isStikerCopyPresed = true;
				}
				else if(clickedItem.name == "JewelRemove")
				{
					isJewelRemovePresed = true;
				}
			
				// The release branch uses the same name list to divide by 1.2, so the two lists
				// must stay identical; otherwise a button keeps a changed scale. With both in
				// place, 1.0 × 1.2 / 1.2 returns 1.0.
				if(clickedItem.name == "Dugme New" || clickedItem.name == "Next" || clickedItem.name == "Previous" || clickedItem.name == "Hand" || clickedItem.name == "HandRight" || clickedItem.name == "Reset" || clickedItem.name == "Undo" || clickedItem.name == "Copy" || clickedItem.name == "ResetAll" || clickedItem.name == "Change" || clickedItem.name == "Place" || clickedItem.name == "POZE" || clickedItem.name == "POZADINE" || clickedItem.name == "Poza1" || clickedItem.name == "Poza2" || clickedItem.name == "Poza3" || clickedItem.name == "Poza4" || clickedItem.name == "pozadina1" || clickedItem.name == "pozadina2" || clickedItem.name == "pozadina3" || clickedItem.name == "pozadina4" || clickedItem.name == "Money" || clickedItem.name == "PHOTO" || clickedItem.name == "Watch video" || clickedItem.name == "Download" || clickedItem.name == "Log in" || clickedItem.name == "Visit" || clickedItem.name == "share1" || clickedItem.name == "share2" || clickedItem.name == "share3"
				    || clickedItem.name == "Ios Inapp1" || clickedItem.name == "Ios Inapp2" || clickedItem.name == "Ios Inapp3" || clickedItem.name == "Fortumo" || clickedItem.name == "day1")//Radio animacija kada presides
				{
					clickedItem.transform.localScale = new Vector3(clickedItem.transform.localScale.x * 1.2f, clickedItem.transform.localScale.y * 1.2f, clickedItem.transform.localScale.z * 1.2f);
				} 
			}
		}
		else if(Input.GetMouseButtonUp(0))
        {
        	// On release, the press feedback is undone on clickedItem first, even when the pointer
        	// has moved off it.
        	if(clickedItem != null)//Upao na neki item
        	{
        		if(clickedItem.name == "2D_Blocker" || clickedItem.name == "3D_Blocker")//Animacija je u toku
				{
					return;
				}
        		if(clickedItem.name == "Dugme New" || clickedItem.name == "Next" || clickedItem.name == "Previous" || clickedItem.name == "Hand" || clickedItem.name == "HandRight" || clickedItem.name == "Reset" || clickedItem.name == "Undo" || clickedItem.name == "Copy" || clickedItem.name == "ResetAll" || clickedItem.name == "Change" || clickedItem.name == "Place" || clickedItem.name == "POZE" || clickedItem.name == "POZADINE" || clickedItem.name == "Poza1" || clickedItem.name == "Poza2" || clickedItem.name == "Poza3" || clickedItem.name == "Poza4" || clickedItem.name == "pozadina1" || clickedItem.name == "pozadina2" || clickedItem.name == "pozadina3" || clickedItem.name == "pozadina4" || clickedItem.name == "Money" || clickedItem.name == "PHOTO" || clickedItem.name == "Watch video" || clickedItem.name == "Download" || clickedItem.name == "Log in" || clickedItem.name == "Visit" || clickedItem.name == "share1" || clickedItem.name == "share2" || clickedItem.name == "share3"
				    || clickedItem.name == "Ios Inapp1" || clickedItem.name == "Ios Inapp2" || clickedItem.name == "Ios Inapp3" || clickedItem.name == "Fortumo" || clickedItem.name == "day1")//Radio animacija kada presides
				{
					clickedItem.transform.localScale = new Vector3(clickedItem.transform.localScale.x / 1.2f, clickedItem.transform.localScale.y / 1.2f, clickedItem.transform.localScale.z / 1.2f);
				} 
        	}
        	
        	// The second raycast is taken at the release point. Names are compared, not objects,
        	// so two different objects sharing a name also count as a click.
        	releasedItem = RaycastFunction(Input.mousePosition);

			if(releasedItem != null && clickedItem != null)
			{
				Debug.Log("releasedItem.name " + releasedItem.name);
				if(clickedItem.name == releasedItem.name)//Akcija je
				{

					// Stays true for any recognised button so one click sound plays after the
					// branch; the final else clears it for hits without an action.
					bool b_sound = true;

					if(releasedItem.name == "Previous")//Dugme si vratio
					{
						interfejsAnimacije.Previous();//Vracas se na prethodnu stranu UI
					}
					else if(releasedItem.name == "Next")//Dugme next si pritisnuo
					{
						interfejsAnimacije.Next();//Idi napred u UI
					}
					else if(releasedItem.name == "Cetkice_1")//Mala cetkica
					{
						farbanjeManager.GetSmallBrush();//Prebaci u mali nacin rada za bruashe
					}
					else if(releasedItem.name == "Cetkice_2")//Srednja cetkica
					{
						farbanjeManager.GetMediumBrush();//Prebaci u srednji nacin rada za brushe
					}
					else if(releasedItem.name == "Cetkice_3")//Tackice lakiranje pincetom
					{
						// Both this brush and 'tackica 2' select the half point brush.
						farbanjeManager.GetPointBrushHalf();//Prebaci u nacin rada za tackice lakiranje pincetom
					}
					else if(releasedItem.name == "Cetkice_4")//Large cetkica
					{
						farbanjeManager.GetLargeBrush();//Prebaci u Large nacin rada za brushe
					}
					else if(releasedItem.name == "Cetkice_14")//Sprej cetkica
					{
						farbanjeManager.GetSprejCetkicu();//Prebaci u sprej nacin rada
					}
					else if(releasedItem.name == "tackica 1")//Tackica 1
					{							
						// Choosing a dot size also marks that dot as the selected one among the
						// three dot sprites.
						farbanjeManager.GetPointBrushFull();//Prebaci u mod tackasto lakiranje 3 puna
						ResetTackiceSprite();//resetuj sprite-ove
						tackica1.GetComponent<SpriteRenderer>().sprite = tackaPuna;
					}
					else if(releasedItem.name == "tackica 2")//Tackica 2
					{
						farbanjeManager.GetPointBrushHalf();//Prebaci u mod tackasto lakiranje 2 polu 1 puna
						ResetTackiceSprite();//resetuj sprite-ove
						tackica2.GetComponent<SpriteRenderer>().sprite = tackaPuna;
					}		
					else if(releasedItem.name == "tackica 3")//Tackica 3
					{
						farbanjeManager.GetPointBrushQuater();//Prebaci u mod tackasto lakiranje 1 cetvrtina
						ResetTackiceSprite();//resetuj sprite-ove
						tackica3.GetComponent<SpriteRenderer>().sprite = tackaPuna;
					}
					else if(releasedItem.name == "Money")//Klik na Novicu
					{
						// The in-app holder is found by the object name Parser returns, not by a
						// fixed name.
						GameObject.Find(Parser.GetInAppHolderName()).GetComponent<InAppLogic>().ShowInAppHolder();
					}
					else if(releasedItem.name == "MaskaInAppInterface")//Olja za In App Interfejs
					{
						GameObject.Find(Parser.GetInAppHolderName()).GetComponent<InAppLogic>().HideInAppHolder();
					}
					else if(releasedItem.name == "LogInYES")//LogIn popup YES
					{
						// The login popup is hidden before the login call starts.
						GameObject.Find("Server").GetComponent<FacebookManager>().HideLogInPopUp();
						GameObject.Find("Server").GetComponent<FacebookManager>().UserLogin();
					}
					else if(releasedItem.name == "LogInNO")//LogIn popup NO
					{
						GameObject.Find("Server").GetComponent<FacebookManager>().HideLogInPopUp();
						
					}
					else if(releasedItem.name == "Hand" || releasedItem.name == "HandRight")//Saka
					{
						GameObject.Find("Main Camera").GetComponent<AnimationSaka>().Target = 0;
					}
					else if(releasedItem.name == "Reset")//Dugme za reset farbe
					{
						// Stopping first restarts the reset from the beginning when Reset is
						// tapped again during the one-second wait, so only one clear happens.
						StopCoroutine("ResetInterstitialCoroutine");
						StartCoroutine("ResetInterstitialCoroutine");
					}
					else if(releasedItem.name == "Undo")//Dugme za undo
					{
						farbanjeManager.farbanje.UndoAction();//Izvrsava undo akciju
					}
					
					else if(releasedItem.name == "Copy")//Dugme za copy funkcionalnosti
					{
						// Copy toggles the copy buttons: state -1 (hidden) opens them and any
						// other state closes them. Either way, the copy-paste catcher gets its
						// collider back, so a click on it toggles again.
						if(copyActiveState == -1)
						{
							ShowHolderComandCopy();//Otvara copy dugmad
						}
						else
						{
							HideHolderComandCopy();//Zatvara copy dugmad
						}
						
						GameObject.Find("Copy paste").GetComponent<BoxCollider>().enabled = true;
					}
					else if(releasedItem.name == "Copy paste")//Dugme za copy pase
					{
						if(copyActiveState == -1)
						{
							ShowHolderComandCopy();//Otvara copy dugmad
						}
						else
						{
							HideHolderComandCopy();//Zatvara copy dugmad
						}
						
						// After one use, the catcher disables its own collider until Copy enables
						// it again.
						releasedItem.GetComponent<BoxCollider>().enabled = false;
					}
					else if(releasedItem.name.IndexOf("Copy dugme_")!= -1)//Dugmad za copy
					{
						// In state 0 no source is picked yet: the tapped button becomes the
						// source, and all five lines are switched on and pointed at its position.
						if(copyActiveState == 0)//Jos niits nije selektovano
						{
							copyActiveState = int.Parse(releasedItem.name.Substring(11));
							
							for( int i = 1; i <= 5 ; ++i )
							{
								GameObject go = GameObject.Find("Copy dugme_" + i);
								go.GetComponent<CopyDugme>().endPosition = releasedItem.transform.position;
								go.GetComponent<LineRenderer>().enabled = true;
								if(releasedItem.name != go.name)
								{
									// Idle animations on the other buttons are staggered by 0.2 s
									// per index, so button 4 starts after 0.6 s.
									go.GetComponent<CopyDugme>().PlayIdle((i-1)*0.2f);
								}
							}
						}
						else//Kada se selektuje drugo sa foldera
						{
							// A tap on a different button copies from the source finger to that
							// one on the hand object; tapping the source again only cancels. In
							// both cases the lines collapse back to each button and stop.
							if(releasedItem.name != "Copy dugme_" + copyActiveState.ToString())
							{
								GameObject go = Parser.getSakaObject(0);
								go.GetComponent<SakaBase>().CopyFromTo(copyActiveState,int.Parse(releasedItem.name.Substring(11)));
							}
							// State 0 keeps the buttons shown and ready for a new source pick.
							copyActiveState = 0;
							for( int i = 1; i <= 5 ; ++i )
							{
								GameObject go = GameObject.Find("Copy dugme_" + i);
								go.GetComponent<CopyDugme>().endPosition = go.transform.position;
								go.GetComponent<LineRenderer>().enabled = false;
								go.GetComponent<CopyDugme>().StopIdle();//Stout Idle
							}
						}
					}
					else if(releasedItem.name == "ResetAll")//Dugme za reset svega
					{
						StopCoroutine("ResetAllInterstitialCoroutine");
						StartCoroutine("ResetAllInterstitialCoroutine");
					}
					else if(releasedItem.name == "OPI")//Dugme za Shop lakova
					{
						// The mode's item list is rebuilt only when the mode actually changes.
						if(ModeManager.mode != "LAKOVI")
						{
							ModeManager.mode = "LAKOVI";//promeni module state
							GameObject.Find("KATEGORIJE").GetComponent<ModeManager>().SetListCurrentModeItems(ModeManager.mode);
						}
						
						// The category coroutine is started on the shop component, so it runs on
						// that object rather than on this one.
						GameObject.Find("Polica za kupovinu pozadina").GetComponent<ShopKarticeManager>().StartCoroutine("OpenCategory","LAKOVI");
						GameObject.Find("Lak holder").GetComponent<Animation>().SetOnStart("izalzi lak");
					}
					else if(releasedItem.name == "MaskaScroll")//Mama Maska za shopove
					{
						GameObject.Find("Ceo SHOP").GetComponent<Animation>().PlayFromEnd("SHOP izlazi");
						if(ShopKarticeManager.pressedShopItem != null)
						{
							ShopKarticeManager.pressedShopItem.HideBuyHolder();
							ShopKarticeManager.pressedShopItem = null;
						}
					}
					else if(releasedItem.name == "Rhinestone_0" || releasedItem.name == "StikerInterface_0" || releasedItem.name == "RingInterface_0")//Dugme cirkon u cirkon levom meniju
					{
						if(releasedItem.name == "Rhinestone_0")
						{
							// The previously picked gem's appear clip plays backwards before this
							// one plays forwards, so only one gem shows as picked.
							AnimationResetCirkoni();
						
							releasedItem.GetComponent<Animation>().PlayFromStart("Gem se pojavljuje");
						}
						
						GameObject go = GameObject.Find("cirkon interfejs").gameObject;
						// The base position comes from Parser for each slot, and the tall-screen
						// shift below is added on top of it.
						go.transform.localPosition = Parser.getInterfaceChangePlaceVector(0);
						if(aspectRatio > 0.7f)
						{
							go.transform.localPosition = new Vector3(go.transform.localPosition.x + 0.2653f,go.transform.localPosition.y,go.transform.localPosition.z);
						}
					    go.GetComponent<Animation>().PlayFromStart("Cirkon interfejs izlazi");
					}
					else if(releasedItem.name == "Rhinestone_1" || releasedItem.name == "StikerInterface_1" || releasedItem.name == "RingInterface_1")//Dugme cirkon u cirkon levom meniju
					{
						if(releasedItem.name == "Rhinestone_1")
						{
							AnimationResetCirkoni();
							releasedItem.GetComponent<Animation>().PlayFromStart("Gem se pojavljuje");
						}
						
						GameObject go = GameObject.Find("cirkon interfejs").gameObject;
						go.transform.localPosition = Parser.getInterfaceChangePlaceVector(1);
						if(aspectRatio > 0.7f)
						{
							go.transform.localPosition = new Vector3(go.transform.localPosition.x + 0.4653f,go.transform.localPosition.y,go.transform.localPosition.z);
						}
					    go.GetComponent<Animation>().PlayFromStart("Cirkon interfejs izlazi");
					}
					else if(releasedItem.name == "Rhinestone_2" || releasedItem.name == "StikerInterface_2" || releasedItem.name == "RingInterface_2")//Dugme cirkon u cirkon levom meniju
					{
						if(releasedItem.name == "Rhinestone_2")
						{
							AnimationResetCirkoni();
							
							releasedItem.GetComponent<Animation>().PlayFromStart("Gem se pojavljuje");
						}
						
						GameObject go = GameObject.Find("cirkon interfejs").gameObject;
						go.transform.localPosition = Parser.getInterfaceChangePlaceVector(2);
						if(aspectRatio > 0.7f)
						{
							go.transform.localPosition = new Vector3(go.transform.localPosition.x + 0.2653f,go.transform.localPosition.y,go.transform.localPosition.z);
						}
					    go.GetComponent<Animation>().PlayFromStart("Cirkon interfejs izlazi");
					}
					else if(releasedItem.name == "Change")//Dugme za cancel birane boje koza
					{
						
						// Closes the picker by playing its clip from the end, then reopens the
						// shop category of the current mode.
						GameObject.Find("cirkon interfejs").GetComponent<Animation>().PlayFromEnd("Cirkon interfejs izlazi");
						
						GameObject.Find("Polica za kupovinu pozadina").GetComponent<ShopKarticeManager>().StartCoroutine("OpenCategory",ModeManager.mode);
						
						if(ModeManager.mode == "PATERNS")
						{
							GameObject.Find("Lak holder").GetComponent<Animation>().SetOnStart("izalzi lak");
						}
					}
					else if(releasedItem.name == "Place")//Dugme za setovanje boje koza
					{
					    // Applies the picked item by ModeManager.mode. Gems and stickers go to the
					    // sticker manager by the slot in Parser.lastCirkonPresed, and jewels wait
					    // for a finger choice. Any other mode sets a pattern from one of two
					    // shelves.
					    GameObject.Find("cirkon interfejs").GetComponent<Animation>().PlayFromEnd("Cirkon interfejs izlazi");
						// When zoomed out, the camera moves to the last pressed finger, except in
						// jewel mode, where the finger is chosen next.
						if(Parser.isZoomOut && ModeManager.mode != "JEWELS")
						{
							GameObject.Find("Main Camera").GetComponent<AnimationSaka>().Target = Parser.lastPrstPresed;
						}
						if(ModeManager.mode == "CIRKONI")
						{
							stikerManager.AddCirkon(GameObject.Find("Rhinestone_" + Parser.lastCirkonPresed.ToString()).GetComponent<Cirkon>().dataItem);
						}
						else if(ModeManager.mode == "STICKERS")
						{
							stikerManager.AddSticker(GameObject.Find("StikerInterface_" + Parser.lastCirkonPresed.ToString()).GetComponent<Stiker>().dataItem);
						}
						else if(ModeManager.mode == "JEWELS")//Treba da ocekuje objekat za koji prst se bira nakit
						{
							ShowHolderJewelComand();
						}
						else
						{
							// Slot 3 selects the first shelf's pattern object name; any other slot
							// selects the second shelf's.
							if(Parser.lastCirkonPresed == 3)//Glava menija
							{
								farbanjeManager.SetPatern("Polica za kupovinu nova_5");
							}
							else
							{
								farbanjeManager.SetPatern("drugaPolica za kupovinu nova_5");
							}
						}
						Debug.Log("ModeManager.mode = " + ModeManager.mode);
					}
					else if(releasedItem.name == "StikerRemove")//Skidanje stikera
					{
						stikerovanje.RemoveStiker();
						// Pixel (-500, -500) converts to a world point outside the view, which
						// hides the sticker commands after removal.
						SetStikerComandHolder(new Vector3(-500,-500,0));
					}
					else if(releasedItem.name == "StikerCopy")//Kopiranje stikera
					{
						stikerovanje.CopyStiker();
					}
					else if(releasedItem.name == "JewelRemove")//Skidanje JEWEL-a
					{
						jewelovanje.RemoveJewel();
						SetJewelEditComandHolder(new Vector3(500,500,0));
					}
					else if(releasedItem.name.IndexOf("NoktiShape_")!= -1)//Izmena nokta oblika noktiju
					{			
						//----- MALI BLIKET -----
						GameObject.Find("Bljesak Gem kupovina").transform.position= new Vector3(releasedItem.transform.position.x,releasedItem.transform.position.y,releasedItem.transform.position.z - 20);
						// A single particle from the purchase flash is emitted at the pressed
						// shape, placed 20 units lower in z.
						GameObject.Find("Bljesak Gem kupovina").GetComponent<ParticleSystem>().Emit(1);
						
						GameObject.Find("LanguageManager").GetComponent<LanguageManager>().SetPopUpText(false);//false jer je single value
						lastShapePressed = releasedItem.name;

						// A shape change clears gems and stickers, so when any exist, a
						// confirmation popup appears first; otherwise the shape is applied at
						// once.
						if(GameObject.Find("Farbanje").GetComponent<StikerManager>().HaveCirkonStiker())
						{
							GameObject.Find("Popup reset").transform.localPosition = new Vector3(-167.2771f,2.136738f,27.22375f);
							
							GameObject.Find("Popup reset").GetComponent<Animation>().PlayFromStart("Popup reset");
							SoundManager.PlayPopout();
							// The popup is shared with the save-finish dialog. Its two buttons are
							// renamed to the ShapeChange names so the release handler sends their
							// clicks to the shape change; the renaming happens only when
							// ShapeChangeOK is not already present.
							if(GameObject.Find("Popup reset").transform.FindChild("ShapeChangeOK") == null)
							{
								GameObject.Find("Popup reset").transform.FindChild("FinishSaveOK").name = "ShapeChangeOK";
								GameObject.Find("Popup reset").transform.FindChild("FinishSaveClose").name = "ShapeChangeClose";
							}
						}else
						{
							GameObject go = Parser.getSakaObject(0);
							// Substring(11) strips 'NoktiShape_'. Stickers and gems are cleared
							// only when SetShape reports success.
							if(go.GetComponent<SakaBase>().SetShape(lastShapePressed.Substring(11)))
							{
								stikerManager.ClearAll();
							}
						}
					}
					else if(releasedItem.name == "ShapeChangeClose")//Dap u pop reset i senka u desno od nje je refresh
					{
						// Closing moves the popup from its shown local y of 2.14 up to 20.14; it
						// is not deactivated.
						GameObject.Find("Popup reset").transform.localPosition = new Vector3(-167.2771f,20.136738f,27.22375f);
					}
					else if(releasedItem.name == "ShapeChangeOK")//Pu reset i senka du od nje je refresh
					{
						GameObject.Find("Popup reset").transform.localPosition = new Vector3(-167.2771f,20.136738f,27.22375f);
						
						GameObject go = Parser.getSakaObject(0);
						// Applies the remembered shape, with the same success check as the direct
						// path.
						if(go.GetComponent<SakaBase>().SetShape(lastShapePressed.Substring(11)))
						{
							stikerManager.ClearAll();
						}
					}
					else if(releasedItem.name == "FinishSaveClose")//Dap u pop reset i senka u desno od nje je refresh
					{
						Parser.ShowAdSave();
						GameObject.Find("Interfejs kamera").GetComponent<InterfejsAnimacije>().GotoMainMenu();
					}
					else if(releasedItem.name == "FinishSaveOK")//Pu reset i senka du od nje je refresh
					{
						GameObject.Find("Interfejs kamera").GetComponent<InterfejsAnimacije>().SaveDesign();
					}
					else if(releasedItem.name.IndexOf("BojaKoze_")!= -1)//Izmena boje koze
					{
						//----- MALI BLIKET -----
						GameObject.Find("Bljesak Gem kupovina").transform.position= new Vector3(releasedItem.transform.position.x,releasedItem.transform.position.y,releasedItem.transform.position.z - 10);
						GameObject.Find("Bljesak Gem kupovina").GetComponent<ParticleSystem>().Emit(1);
						GameObject go = Parser.getSakaObject(0);
						// 'BojaKoze_' is 9 characters, so 'BojaKoze_2' sets skin tone 2. The flash
						// for this is placed 10 units lower in z.
						go.GetComponent<SakaBase>().SetBojaKoze(int.Parse(releasedItem.name.Substring(9)));	
					}
					else if(releasedItem.name == "Polica za kupovinu nova_5")//Izbor paterna za lakiranje
					{
						if(ModeManager.mode != "PATERNS")
						{
							ModeManager.mode = "PATERNS";//promeni module state
							GameObject.Find("KATEGORIJE").GetComponent<ModeManager>().SetListCurrentModeItems(ModeManager.mode);
						}
						// Shelf buttons place the picker at slot 3 or 4, after switching the mode
						// to patterns if needed.
						GameObject.Find("cirkon interfejs").transform.localPosition = Parser.getInterfaceChangePlaceVector(3);
						GameObject.Find("cirkon interfejs").GetComponent<Animation>().PlayFromStart("Cirkon interfejs izlazi");
					}
					else if(releasedItem.name == "drugaPolica za kupovinu nova_5")//Izbor paterna za lakiranje na drugoj polici
					{
						if(ModeManager.mode != "PATERNS")
						{
							ModeManager.mode = "PATERNS";
							GameObject.Find("KATEGORIJE").GetComponent<ModeManager>().SetListCurrentModeItems(ModeManager.mode);
						}
						
						GameObject.Find("cirkon interfejs").transform.localPosition = Parser.getInterfaceChangePlaceVector(4);
						GameObject.Find("cirkon interfejs").GetComponent<Animation>().PlayFromStart("Cirkon interfejs izlazi");
					}
					else if(releasedItem.name.IndexOf("Dugme da bira prst_")!= -1)//Dugmad od prstiju za biranje jewelsa
					{
						// Hiding the picker gives the fingers their colliders back before the
						// jewel is applied. 'Dugme da bira prst_' is 19 characters, so 'Dugme da
						// bira prst_2' targets RingInstanca_2.
						HideHolderJewelComand();
						GameObject.Find("RingInstanca_" + releasedItem.name.Substring(19)).GetComponent<Jewel>().SetJewel(GameObject.Find("RingInterface_"+Parser.lastCirkonPresed.ToString()).GetComponent<Jewel>().dataItem);
					}
					else if(releasedItem.name == "PHOTO")//Dugme za snimak ekrana nokti sa intefejsom 
					{
						GameObject.Find("Blic").GetComponent<Blic>().opaliBlic();
					}
					else if(releasedItem.name == "Watch video")//Dugme za video reward
					{
						// The reward id is parsed from a string constant, so it must hold an
						// integer, or int.Parse throws.
						ZenvirixCMS.Instance.ShowVideoReward(int.Parse(ZenvirixCMS.REWARD_VIDEO));
					}
					else if(releasedItem.name == "Download")//Dugme za install NAIL POLISH GAME
					{
						string url = GameObject.Find("Aplikacija").GetComponent<Aplikacija>().GetUrlDownloadInstall();
						// A URL equal to the text 'null' means there is nothing to open.
						if(url != "null")
						{
							Application.OpenURL(url);
							Debug.Log("Otvara url " + url);
							// The URL itself is the PlayerPrefs key, marked 1 once opened; Save
							// writes the preferences out immediately.
							PlayerPrefs.SetInt(url,1);
							PlayerPrefs.SetInt("DownLoadInstall",1);
							PlayerPrefs.Save();
							
							//ZenvirixCMS Set package name to check For app launch
							string[] results = url.Split('=');
							Debug.Log("PackageName: " + results[1]);
							ZenvirixCMS.packageNameToCheck = results[1];
						}
					}
					else if(releasedItem.name == "Log in")//Dugme za facebook login sa desne strane
					{
						GameObject.Find("Server").GetComponent<FacebookManager>().UserLogin();
					}
					else if(releasedItem.name == "Visit")//Dugme za otvaranje fajsbuka :)
					{
						GameObject.Find("Server").GetComponent<FacebookManager>().OpenPage();
					}		
					else if(releasedItem.name == "share1")//dugme za lajkovanje
					{
						// Each share button seeds the text, opens the keyboard and records the
						// target: share1 is 2, share2 is 1, and share3 is 0 with empty text.
						// Wrapping is deferred the same way as for typed text.
						keyboardText = LanguageManager.shareText + " @examplestudio";
						ShowTastature();
						shareType = "2";
						Invoke("PostaviText",0.001f);
					}	
					else if(releasedItem.name == "share2")//dugme za iskomentarisanje
					{
						keyboardText = LanguageManager.shareText;
						ShowTastature();
						shareType = "1";
						Invoke("PostaviText",0.001f);
					}	
					else if(releasedItem.name == "share3")//dugme za deljenje share-a
					{
						keyboardText = string.Empty;
						ShowTastature();
						shareType = "0";
						Invoke("PostaviText",0.001f);
					}
					else if(releasedItem.name == "Ios Inapp1")//Iap 1
					{
						SoundManager.PlayClick();
					}
					else if(releasedItem.name == "Ios Inapp2")//Iap 2
					{
						SoundManager.PlayClick();
					}
					else if(releasedItem.name == "Ios Inapp3")//Iap 3
					{
						SoundManager.PlayClick();
					}
					else if(releasedItem.name == "Fortumo")//Fortumo dugme
					{
						Debug.Log("Fortumo");
					}
					else if(releasedItem.name == "TextEditor")//TextEditor dugme
					{
						SoundManager.PlayClick();
						HideTastatura();
					}
					else if(releasedItem.name == "PHOTO MODE SHARE")//Dugme izlazak sva fb share
					{
						GameObject.Find("PHOTO MODE SHARE").GetComponent<Animator>().SetInteger("Flag",2);
					}			
					else if(releasedItem.name == "POZE")//Dugme izlazak sva fb share
					{
						GameObject.Find("Poze i pozadine").GetComponent<AnimPozePozadine>().OnClickPoze();
					}
					else if(releasedItem.name == "POZADINE")//Dugme izlazak sva fb share
					{
						GameObject.Find("Poze i pozadine").GetComponent<AnimPozePozadine>().OnClickPozadine();
					}
					else if(releasedItem.name == "Poza1" || releasedItem.name == "Poza2" || releasedItem.name == "Poza3"|| releasedItem.name == "Poza4")//Dugme izlazak sva fb share
					{
						GameObject.Find("Poze i pozadine").GetComponent<AnimPozePozadine>().SetPoza(releasedItem.name);
					}
					else if(releasedItem.name == "pozadina1" || releasedItem.name == "pozadina2" || releasedItem.name == "pozadina3"|| releasedItem.name == "pozadina4")//Dugme izlazak sva fb share
					{
						GameObject.Find("Poze i pozadine").GetComponent<AnimPozePozadine>().SetPozadina(releasedItem.name);
					}
					else if(releasedItem.name == "day1")//Dugme izlazak sva fb share
					{
						GameObject.Find("IN App Holder desni").GetComponent<DailyRewards>().GetDailyRewards();
					}else
					{
						b_sound = false;
					}
				    if(b_sound)
				    {
				        SoundManager.PlayClick();
				    }
				
				
				
				}
			}
			// Runs after every release, whether or not it hit anything, unless an earlier return
			// was taken. The 0.1 s delay keeps the flags set through this frame.
			Invoke("ResetModeFlags",0.1f);//Resetuje stikeru flagove za zoom ili rotaciju
		}else if(Input.GetMouseButton(0))//kako se pomera mis u drzanju povlaci stiker na gore ili dole u zavsinoti od stikerMode-a
		{
			// Screen.width / 200 is integer division, so a 1080-pixel width gives a 5-pixel
			// threshold. Below it, no step is applied and the anchor stays put.
			if(Vector2.Distance(prethodnaPozicija,Input.mousePosition) > (Screen.width / 200))//Ovim se osiguravamo da nece stalno na nepotrebno kliknutoj bazi nalepiti nov stiker
			{
				if(isStikerZoomMode)//Ako  je tu da povelci stiker na dole gore
				{
					// The horizontal delta is divided by the camera aspect (width/height): 40 px
					// on a 16:9 view gives about 22.5. The anchor then moves to the current mouse.
					float distanceX = (Input.mousePosition.x - prethodnaPozicija.x) / this.GetComponent<Camera>().aspect;
					prethodnaPozicija = Input.mousePosition;
					
					stikerovanje.ZoomStiker(distanceX);
				}else if(isStikerRotationMode)
				{
					float distanceX = (Input.mousePosition.x - prethodnaPozicija.x) / this.GetComponent<Camera>().aspect;//Gde se senajde mis posle pomeranja
					prethodnaPozicija = Input.mousePosition;
					
					stikerovanje.RotateStiker(distanceX);
				}
			}
		} 
	}
	
    /// <summary>
    /// Shows the loading animation, waits one second of scaled time, then clears the painting,
    /// stickers and current nail's jewel. It shows an interstitial and hides loading one frame
    /// later.
    /// </summary>
    IEnumerator ResetInterstitialCoroutine()
	{
		GameObject.Find("Loading paket").transform.FindChild("LOADING").GetComponent<Animator>().SetInteger("flag",1);
		yield return new WaitForSeconds(1);//Pauza pre resetovanja
		farbanjeManager.farbanje.Clear();//Brise omiljeno lakiranje
		stikerManager.Clear();//Brise omiljene stikere
		// StikerManager.currentNail must be set and carry a NokatBase, or this throws and the
		// loading animation is never hidden.
		StikerManager.currentNail.GetComponent<NokatBase>().ClearJewel();//Brise nakit
		ZenvirixCMS.Instance.ShowInterstitial(2);//Interstitial posle brisanja
		yield return new WaitForEndOfFrame();//thread koji 1 frejm kasni da ugasi loading sjavi interstitial i sl...
		GameObject.Find("Loading paket").transform.FindChild("LOADING").GetComponent<Animator>().SetInteger("flag",2);
    }
    
    /// <summary>
    /// Unlike the single reset, this also resets the texture, calls ClearAll, and removes the jewel
    /// from each of RingInstanca_0 to RingInstanca_3.
    /// </summary>
    IEnumerator ResetAllInterstitialCoroutine()
	{
		GameObject.Find("Loading paket").transform.FindChild("LOADING").GetComponent<Animator>().SetInteger("flag",1);
		yield return new WaitForSeconds(1);//Pauza pre resetovanja
		farbanjeManager.farbanje.Clear();//Brise omiljeno lakiranje
		farbanjeManager.farbanje.ResetTexture();
		stikerManager.ClearAll();//Brise omiljene stikere
		GameObject.Find("RingInstanca_0").GetComponent<Jewel>().RemoveJewel();
		GameObject.Find("RingInstanca_1").GetComponent<Jewel>().RemoveJewel();
		GameObject.Find("RingInstanca_2").GetComponent<Jewel>().RemoveJewel();
		GameObject.Find("RingInstanca_3").GetComponent<Jewel>().RemoveJewel();
		ZenvirixCMS.Instance.ShowInterstitial(2);//Interstitial posle brisanja
		yield return new WaitForEndOfFrame();//thread koji 1 frejm kasni da ugasi loading sjavi interstitial i sl...
		GameObject.Find("Loading paket").transform.FindChild("LOADING").GetComponent<Animator>().SetInteger("flag",2);
    }
	
	/// <summary>
	/// Called through Invoke by name from Update, so renaming the method means the flags are never
	/// reset.
	/// </summary>
	private void ResetModeFlags()
	{
		isStikerRotationMode = false;
		isStikerZoomMode = false;
		isStikerRemovePresed = false;
		isStikerCopyPresed = false;
		isJewelRemovePresed = false;
	}
	
	private void ResetTackiceSprite()
	{
		tackica1.GetComponent<SpriteRenderer>().sprite = tackaSuplja;
		tackica2.GetComponent<SpriteRenderer>().sprite = tackaSuplja;
		tackica3.GetComponent<SpriteRenderer>().sprite = tackaSuplja;
	}
	
    /// <summary>
    /// Casts from this camera through the screen point, up to 500 units, with mask 1, which allows
    /// layer 0 only. Returns the first collider's GameObject, or null.
    /// </summary>
    private GameObject RaycastFunction(Vector3 vector)
    {
        int layerMask = 1;//Taj mask sa setovanim  direkcijama staje u njega
        Ray ray = GetComponent<Camera>().ScreenPointToRay(vector);//Racuna ga u odnosu na kameru
        RaycastHit hit;

        if (Physics.Raycast(ray, out hit, 500, layerMask))
        {
            return(hit.collider.gameObject);
        }
        return null;
    }
	    
    /// <summary>
    /// Converts the screen point to world x and y; z is forced to 20 in world space instead of
    /// using the converted z.
    /// </summary>
    public void SetStikerComandHolder(Vector3 screenPosition)
	{
		stikerComandHolder.transform.position = new Vector3(this.GetComponent<Camera>().ScreenToWorldPoint(screenPosition).x,GetComponent<Camera>().ScreenToWorldPoint(screenPosition).y,20);
	}
	
	public void SetJewelEditComandHolder(Vector3 screenPosition)
	{
		// Uses the whole converted point, so screenPosition.z sets the distance from the camera.
		jewelEditComandHolder.transform.position = this.GetComponent<Camera>().ScreenToWorldPoint(screenPosition);
	}
	
    //Undo button Set Show or Hide
	public void ShowUndoButton()
	{
		// Showing and hiding move the button between local x 1.66 and 555.66; it stays active the
		// whole time.
		undoButton.transform.localPosition = new Vector3 (1.65892f,-2.373047f,0.532259f);
	}
	
	public void HideUndoButton()
	{
		undoButton.transform.localPosition = new Vector3 (555.65894f,-2.373047f,0.532259f);
	}
	
	public void HideHolderJewelComand()
	{
		// The picker is hidden by moving it 400 units left of its shown x (-563.34 against
		// -163.34), and the finger colliders are restored.
		holderJewelComand.transform.localPosition = new Vector3(-563.341f,0.9492151f,0);
		GameObject.Find("Main Camera").GetComponent<AnimationSaka>().SetAllFingersColliders(true);
	}
	
    public void ShowHolderJewelComand()
	{

		// With finger colliders off, the raycast cannot hit fingers while a finger button is being
		// chosen.
		GameObject.Find("Main Camera").GetComponent<AnimationSaka>().SetAllFingersColliders(false);
		holderJewelComand.transform.localPosition = new Vector3(-163.341f,0.9492151f,0);
		
		// Every child needs an Animation component with a 'Bira prst' clip, or GetComponent
		// returns null and this throws.
		foreach (Transform child in holderJewelComand.transform)
		{
			child.GetComponent<Animation>().PlayFromStart("Bira prst");
		}
	}
		
	public void AnimationResetCirkoni()
	{
		// -1 means nothing has been picked yet; only slots 0 to 2 are reversed here.
		if(Parser.lastCirkonPresed != -1 && Parser.lastCirkonPresed < 3)
		{
			GameObject.Find("Rhinestone_" + Parser.lastCirkonPresed.ToString()).GetComponent<Animation>().PlayFromEnd("Gem se pojavljuje");
		}
	}
		
	public void ShowHolderComandCopy()
	{
		// Plays the in-clip on all five copy buttons, sets state 0, moves the camera to Target 6
		// and slides the right panel away.
		for( int i = 1; i <= 5 ; ++i )
		{
			GameObject go = GameObject.Find("Copy dugme_" + i);
			go.GetComponent<Animation>().PlayFromStart("CopyPaste in");
		}
		copyActiveState = 0;
		GameObject.Find("Main Camera").GetComponent<AnimationSaka>().Target = 6;
		GameObject.Find("Interfejs kamera").GetComponent<InterfejsAnimacije>().MoveCurrentModPaleta();//Prebacuje interfejs kad zavrsi Anim u  levo bez lagovanja
		GameObject.Find("Interfejs kamera").GetComponent<InterfejsAnimacije>().interfaceRight.GetComponent<Animation>().PlayFromEnd("Interfejs desni se sklanja");
	}
	
	public void HideHolderComandCopy()
	{
		for( int i = 1; i <= 5 ; ++i )
		{
			GameObject go = GameObject.Find("Copy dugme_" + i);
			go.GetComponent<Animation>().PlayFromEnd("CopyPaste in");
			go.GetComponent<LineRenderer>().enabled = false;
		}
		// -1 marks the buttons hidden again, and Target 0 returns the camera.
		copyActiveState = -1;
		GameObject.Find("Main Camera").GetComponent<AnimationSaka>().Target = 0;
		GameObject.Find("Interfejs kamera").GetComponent<InterfejsAnimacije>().interfaceRight.GetComponent<Animation>().PlayFromStart("Interfejs desni se sklanja");
	}
	
	/// <summary>
	/// Builds a rotated copy. Output index i*height + j takes the source pixel at x = i, y =
	/// height-1-j from the row-major GetPixels array, and the result is height wide and width tall.
	/// For width 2 and height 3, npixs[1] (i=0, j=1) reads pixs[(3-1-1)*2+0], which is pixs[2].
	/// </summary>
	private Texture2D RotationTexture(Texture2D tex,int width, int height)//Texture koji rotira argumenti Image i dimenzije
	{
		Color[] pixs;
		Color[] npixs = new Color[width * height];
		
		pixs = tex.GetPixels();
		Debug.Log("Rotate texture: " + width + "  x  "+ height+ " count : " + pixs.Length);
		
		for(int i = 0; i < width; ++i)
		{
			for(int j = 0; j < height; ++j)
			{
				
				// When width × height exceeds the pixel count, the out-of-range read is caught,
				// the two indices are logged and the inner loop stops. The entries not filled stay
				// at the default Color, which is black in RGB24.
				try
				{
					npixs[i * height + j] = pixs[(height-j-1)*width + i];//x * height + y
				}
				catch(Exception e)
				{

					Debug.Log(e.ToString());
					int firstIndex = i * height + j;
					int secondIndex = (height-j-1)*width + i;
					Debug.Log("Index  i: " + i + "  j:  " + j + " second: "+ secondIndex + " first: " + firstIndex);
					break;
				}
			}
		}
		
		// RGB24 drops alpha, and the swapped dimensions match the rotated layout of npixs.
		Texture2D rotatedTexture = new Texture2D(height,width,TextureFormat.RGB24,false);//bude da sacuva izmenjenu Image u ovom tekstuunu
		
		rotatedTexture.SetPixels(npixs);
		rotatedTexture.Apply(false,false);
		
		//Basic GARBAGE Colector
		pixs = null;
		// Nulling the locals only drops the references; the arrays are freed whenever the runtime
		// collects them.
		npixs = null;
		return rotatedTexture;
	}

	
	//-----Snimanje screenshoot-a na gelaxi-----
	
	IEnumerator SetScreenShootShare()
	{
		// Turns this interface camera off and the watermark on for one frame, so the frame read
		// below shows the scene with the watermark and without the interface.
		this.GetComponent<Camera>().enabled = false;//Da se sakrije Cert
		GameObject.Find("WatherMark").GetComponent<SpriteRenderer>().enabled = true;
		textureToSave = null;
		
		yield return new WaitForEndOfFrame();
		
		this.GetComponent<Camera>().enabled = true;
		GameObject.Find("WatherMark").GetComponent<SpriteRenderer>().enabled = false;
		//--Snimak ekrana----
		textureToSave = new Texture2D(Screen.width,Screen.height,TextureFormat.RGB24,false);
		// Reads the frame that was just rendered. Restoring the camera and watermark just before
		// does not change it, because nothing is drawn again until the next frame.
		textureToSave.ReadPixels(new Rect(0,0,Screen.width,Screen.height),0,0);
		
		textureToSave.Apply(false,false);
		
		
		yield return new WaitForEndOfFrame();
		
		this.GetComponent<Camera>().enabled = true;
		
		// When storage access is not yet granted, a request is made and its progress is polled
		// each frame. If access is still denied afterwards, the coroutine ends without saving.
		if(!ZenvirixCMS.storageGranted)
		{
			ZenvirixCMS.Instance.CheckAndRequestPermission("STORAGE");
			yield return new WaitForEndOfFrame();
			while(ZenvirixCMS.permissionCheck)
			{
				yield return new WaitForEndOfFrame();
			}

			yield return new WaitForEndOfFrame();

			if(!ZenvirixCMS.storageGranted)
			{
				yield break;
			}
		}
		DateTime currentDateTime = DateTime.Now;
		// The fields are joined without zero padding, so the parts of the name do not have a fixed
		// width.
		var fileNameByDate = currentDateTime.Year.ToString() + currentDateTime.Month.ToString() + currentDateTime.Day.ToString() + "_" + currentDateTime.Hour.ToString() + currentDateTime.Minute.ToString() + currentDateTime.Second.ToString();
		yield return new WaitForEndOfFrame();
		SavePicture(textureToSave,"3D Nails","3DNails_" + fileNameByDate);
	}
	
	/// <summary>
	/// Writes the PNG under persistentDataPath/directoryName and copies it into the gallery folder
	/// that Share returns. An empty gallery path schedules WaitAndShowFailure after two seconds.
	/// RefreshGalleryFolder runs either way, with the copied file's path or the empty string.
	/// </summary>
	private void SavePicture(Texture2D texture, string directoryName,string pictureName)
	{
		if (!Directory.Exists(Application.persistentDataPath + "/" + directoryName))
		{
			Directory.CreateDirectory(Application.persistentDataPath + "/" + directoryName);
		}
		
		byte[] bytes = texture.EncodeToPNG();
		File.WriteAllBytes(Application.persistentDataPath + "/" + directoryName + "/" + pictureName + ".png", bytes);
		
		string filepath = Share.ReturnGalleryFolder();
		if(filepath != string.Empty)
		{
		
			//Kopira sliku u folder galerije
			try
			{
				if (!Directory.Exists(filepath + directoryName))
				{
					Directory.CreateDirectory(filepath + directoryName);
				}
				
				filepath = filepath + directoryName + "/" + pictureName + ".png";
	
				string prvoMesto = Application.persistentDataPath + "/" + directoryName + "/" + pictureName + ".png";
				// With overwrite set to false, an existing file of that name throws; the catch
				// only logs the message.
				File.Copy(prvoMesto,filepath,false);
				Debug.Log("NAIL picture saved at: " + filepath);
			}
			catch(Exception e)
			{
				Debug.Log("NAIL PATH 2 " + e.Message);
			}
		}else
		{
			Invoke("WaitAndShowFailure",2);
		}
		
		Share.RefreshGalleryFolder(filepath);
	}
	
	public void ShareTo(string function)
	{
		switch(function)
		{
			case "ShareToFacebook":
			case "ShareToInstagram":
			case "ShareToTwitter":
				Debug.Log("ShareTo: " + function);
				// UnityPlayer.currentActivity is the running Android activity. Call invokes its
				// method named by function with the share image path and the post text, and the
				// using blocks release the Java references afterwards.
				using( AndroidJavaClass javaClass = new AndroidJavaClass( "com.unity3d.player.UnityPlayer" ) ) {
					using( AndroidJavaObject javaObject = javaClass.GetStatic<AndroidJavaObject>( "currentActivity" ) ) {
						javaObject.Call( function ,Application.persistentDataPath + "/SaveForShare.png" ,GameObject.Find("TextEditor").transform.FindChild("New Text").GetComponent<TextMesh>().text);
					}
				}
			break;
			default:
			// Any other name does nothing.
			break;
		}
	}
	
	//---Metode za prikaz button intefejsa----
	private void ShowTastature()
	{
		// hideInput hides the native text field above the keyboard, so the text appears only in
		// the post TextMesh. The keyboard opens with autocorrection, multiline, secure and alert
		// all off.
		TouchScreenKeyboard.hideInput = true;
		keyBoard = TouchScreenKeyboard.Open(keyboardText,  TouchScreenKeyboardType.ASCIICapable, false, false, false, false, "Enter post");
		// Shows the post editor by moving it down from local y 33.39 to -3.69.
		postText.transform.localPosition = new Vector3(-161.1551f,-3.693108f,5.699476f);
	}
	
	private void HideTastatura()
	{
		Debug.Log("HideTastatura");
		if(keyBoard != null)
		{
			// Closes the native keyboard. Setting keyBoard to null is what tells Update that the
			// keyboard is gone.
			keyBoard.active = false;
			keyBoard = null;
		}
		
		postText.transform.localPosition = new Vector3(-161.1551f,33.38693f,5.699476f);
	}
	
	/// <summary>
	/// Greedy wrap. Each word is added to a trial line that is set into the TextMesh and measured;
	/// when the renderer's half-width goes past bound, the word starts a new line. The TextMesh is
	/// left holding the last trial line, so the caller must overwrite it with the result. Every
	/// word keeps a trailing space.
	/// </summary>
	private string WrapKeyboardText(string text,TextMesh texmesh,float bound)
	{
		// " "[0] is the space character, so the text is split on single spaces, and consecutive
		// spaces produce empty words.
		string[] words = text.Split(" "[0]);
        string wrappedLine = string.Empty;
        string s= string.Empty;
        for (int i =0 ;i <words.Length;i++)
        {
            s=s+words[i]+" " ;
            texmesh.text = s;
            if(texmesh.GetComponent<Renderer>().bounds.extents.x > bound )
        	{
        		s = words[i] +" ";
	            texmesh.text = s;
            	if(texmesh.GetComponent<Renderer>().bounds.extents.x > bound && words[i].Contains("https"))
            	{
            		words[i] = words[i].Replace("https://",string.Empty);
            		words[i] = words[i].Replace("//:https",string.Empty);
            		
            	}
            	
			wrappedLine = wrappedLine +"\n"+words[i] +" ";
        	}
        	else
        	{
        		wrappedLine = wrappedLine +words[i] +" ";
        	}
        }
        return wrappedLine;
	}
	
	private void PostaviText()
	{
		// The same TextMesh is used for measuring and for the result; the wrapped string is
		// assigned only after WrapKeyboardText returns.
		postText.transform.GetChild(0).GetComponent<TextMesh>().text = WrapKeyboardText(keyboardText,postText.transform.GetChild(0).GetComponent<TextMesh>(),8.45f);
	}
	
	public void Initialize()
	{
		// Copies three ad identifiers from the Aplikacija component into fields.
		zoneID = GameObject.Find("Aplikacija").GetComponent<Aplikacija>().AdColonyZoneID;
		v4vcID = GameObject.Find("Aplikacija").GetComponent<Aplikacija>().AdColonyV4vcID;
		appID = GameObject.Find("Aplikacija").GetComponent<Aplikacija>().AdColonyAppID;
		
		Debug.Log("Inicijalizacija");
	}
	
	public void PlayAVideo()
	{
	}
	
	 //This method is an event handler to receive finished video ad notification
    private void OnVideoFinished(bool ad_was_shown)
    {
    	// Grants 60 coins only when isZone is true and the ad was actually shown.
    	Debug.Log("On Video Finished");
    	if(isZone && ad_was_shown)
    	{
    		MyPlayer.AddMoney(60);
    	}
    }
    
    //--Ostale dve vrste ADD-a--
    public void PlayVideoV4VC()
    {
    }
    
    private void OnV4VCResult(bool success, string name, int amount)
    {
	    // On success, adds the amount the callback reports; on failure, only a warning is logged.
	    if (success)
	    {
	        Debug.Log("V4VC SUCCESS: name = " + name + ", amount = " + amount);
	        MyPlayer.AddMoney(amount);
	    }else
	    {
	    	Debug.LogWarning( "V4VC FAILED!");
	    }
    }
    
    //StikerMetoda-- Povecaj novcanke
    public void RewardVideo()
    {
    	// Adds a fixed 60 coins, the same amount as OnVideoFinished, without checking any flag.
    	MyPlayer.AddMoney(60);
    }
}
