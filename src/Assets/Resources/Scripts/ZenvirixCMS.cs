using UnityEngine;

/// <summary>
/// Bridge to the Android activity. Outgoing methods call the activity by method name. Incoming
/// methods take a string, often "status#id" split on '#', and update the static flags below.
/// </summary>
public class ZenvirixCMS : MonoBehaviour {

	private string optionID;
	private string fieldID;

	/// <summary>
	/// Stays -1 until SetStartInterstitialAvailability receives a positive ID.
	/// </summary>
	public static int START_INTERSTITIAL_ID = -1;

	public static bool CMSinitialized = false;

	private static ZenvirixCMS instance;

	public static bool bannerReady = false;
	public static bool bannerVisible = false;
	public static bool startInterstitialReady = false;

	public static string packageNameToCheck;

    //UNITY ADS:
    public const string REWARD_VIDEO = "6";

    //Ad types
    public const int BANNER = 1;
    public const int NEXT_OPTION_INTERSTITIAL = 2;
    public const int SAVE_INTERSTITIAL = 3;
    public const int START_INTERSTITIAL = 5;
    public const int EXIT_INTERSTITIAL = 4;

    public static bool canShowInterstitial;


    /// <summary>
    /// Finds the component in the scene on first use and caches it. Returns null if none is present
    /// yet.
    /// </summary>
    public static ZenvirixCMS Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType(typeof(ZenvirixCMS)) as ZenvirixCMS;
			}
			return instance;
		}
	}

	/// <summary>
	/// Renames the object to the class name whatever it was called in the scene. DontDestroyOnLoad
	/// keeps it, and its instance fields, across scene loads.
	/// </summary>
	void Awake ()
	{
		gameObject.name = GetType().Name;
		DontDestroyOnLoad(gameObject);
	}

	// Use this for initialization
	void Start ()
	{
	}

    //start Interstitial methods

    public void OnStartInterstitialShown()
    {
        startInterstitialVisible = true;
    }

    public void OnStartInterstitialClosed()
    {
        startInterstitialVisible = false;
    }

    public void OnExitInterstitialShown()
    {
        exitIntertitialShown = true;
    }

	//Banner handling
    public void OnBannerShown(string s)
    {
        bannerVisible = true;
    }

	/// <summary>
	/// Expects "availability#appId", e.g. "Unavailable#1". A message without '#' throws on arr[1].
	/// "Available" changes nothing.
	/// </summary>
	public void OnBannerAvailability (string message)
	{
		string[] arr = message.Split ('#');
		string availability = arr[0];
		string appId = arr [1];

		if (availability == "Available") {
        } 
        else if (availability == "Unavailable")
        {
            // HideBanner is called only if a banner was reported shown. The flag is cleared either
            // way.
            if (bannerVisible)
            {
                HideBanner();
            }
            bannerVisible = false;
        } 
		else 
		{
            Debug.Log ("UNITY : UNKNOWN BANNER SWITCH MESSAGE");
		}
	}

	void OnCMSReady(string msg)
	{
		switch (msg)
		{
		case "true":
                Debug.Log("CMS je inicijalizovan :)");

			break;
		case "false":
                Debug.Log("Doslo je do greske, CMS jos uvek nije inicijalizovan!");
			break;
		default:
                Debug.Log("GRESKA. Lose prosledjena poruka f-ji OnCMSReady");
			break;
		}
	}


	//Function showing message 
	void ShowMessage (string msg)
	{
        Debug.Log("showMessage "+msg);
	}

	/// <summary>
	/// Expects "value#optionID#fieldID". Only optionID "10" with fieldID "83" is accepted, and the
	/// value is only logged.
	/// </summary>
	void ReturnedValueFromServer(string msg)
	{
        string[] arr = msg.Split('#');
        string serverValue = arr[0];
        string returnedFromServerOptionID = arr[1];
        string returnedFromServerFieldID = arr[2];
        switch (returnedFromServerOptionID)
        {
            case "10":
                switch (returnedFromServerFieldID)
                {
                    case "83":
                        Debug.Log("Procitana vrednost sa servera je: " + serverValue + " , za optionID: " + returnedFromServerOptionID + " , za fieldID: " + returnedFromServerFieldID);
                       
                        break;
                    default:
                        Debug.Log("GRESKA. Lose prosledjena field_ID f-ji ReturnedValueFromServer iz Native dela");
                        break;
                }
                break;
            default:
                Debug.Log("GRESKA. Lose prosledjena option_ID f-ji ReturnedValueFromServer iz Native dela");
                break;
        }
	}

	/// <summary>
	/// "NotReady" does not clear bannerReady. Once set, it stays true.
	/// </summary>
	void BannerStatus(string message)
	{
        switch (message)
		{
		case "Ready":
			Debug.Log("BANNER READY");
                bannerReady = true;
			break;
		case "NotReady":
                Debug.Log("BANNER UNAVAILABLE");
			break;
		default:
                Debug.Log("GRESKA. Lose prosledjena poruka f-ji BannerStatus");
			break;
		}
	}

	/// <summary>
	/// Expects "message#appID". IDs other than REWARD_VIDEO match no case and are ignored without a
	/// log.
	/// </summary>
	void VideoRewardStatus(string fullMessage)
	{
        string[] arr = fullMessage.Split('#');
        string message = arr[0];
        string appID = arr[1];

        switch (appID)
        {
            //Unity Video ad
            case REWARD_VIDEO:
                switch (message)
                {
                    case "Ready":
                        Debug.Log("VIDEO IS READY ID "+appID);
                        break;
                    case "NotReady":
                        Debug.Log("VIDEO IS NOT READY ID " + appID);
                        // Needs an active object named "PopupAlert" with AlertMessage.
                        // GameObject.Find returns null otherwise, and this line throws.
                        GameObject.Find("PopupAlert").GetComponent<AlertMessage>().SetAlertText(LanguageManager.noVideoAvailable);
                        
                        break;
                    case "Started":
                        Debug.Log("VIDEO AD STARTED");
                        break;
                    case "Ended":
                        Debug.Log("VIDEO AD ENDED");
                        break;
                    case "Reward":
                        Debug.Log("CE DOBIJES REWARD");
                        // Needs an active object named "Interfejs kamera" with an Interfejs
                        // component, or this throws.
                        GameObject.Find("Interfejs kamera").GetComponent<Interfejs>().RewardVideo();
                        break;
                    default:
                        Debug.Log("Losa poruka prosledjena VideoADAlert-u za ID: "+appID);
                        break;
                }
                break;
        }
    }
    /// <summary>
    /// When the app gets default return from server for given definition type and ad id, "ADstatus" function is called and the function checks if ad is available or not.
    /// </summary>
    /// <param name="fullMessage"></param>
    void ADstatus(string fullMessage)
    {
        string[] arr = fullMessage.Split('#');
        string message = arr[0];
        string appID = arr[1];
        switch (message)
        {
            case "Ready":
                Debug.Log("Reklama sa ID: "+appID+" je spremna");
                break;
            case "NotReady":
                Debug.Log("Reklama sa ID: " + appID + " nije spremna");
                break;
            default:
                Debug.Log("GRESKA. Lose prosledjena poruka f-ji ADstatus");
                break;
        }
    }
    /// <summary>
    /// When the app gets default return from server for given definition type and ad id, "InterstitialStatus" function is called and the function checks if interstitial is available or not.
    /// </summary>
    /// <param name="fullMessage"></param>
    void InterstitialStatus(string fullMessage)
    {
        string[] arr = fullMessage.Split('#');
        string message = arr[0];
        string appID = arr[1];
        switch (message)
        {
            case "Ready":
                Debug.Log("Interstitial sa ID-jem: " + appID + " je dostupan");
                break;
            case "NotReady":
                //4 - exit
                if(int.Parse(appID) == EXIT_INTERSTITIAL)
                {
                    // An unavailable exit interstitial sets the same flag as one that was shown,
                    // so the flag does not tell the two apart.
                    exitIntertitialShown = true;
                }
                    
                Debug.Log("Interstitial sa ID-jem: " + appID + " nije dostupan");
                break;
            default:
                Debug.Log("GRESKA. Lose prosledjena poruka f-ji InterstitialStatus");
                break;
        }
    }

    void StickeeStatus(string fullMessage)
    {
        string[] arr = fullMessage.Split('#');
        string message = arr[0];
        string appID = arr[1];
        switch (message)
        {
            case "Ready":
                Debug.Log("StickeeAd sa ID-jem: " + appID + " je dostupan");
                // A ready report shows the ad at once, with no separate show request. appID must
                // be numeric.
                ShowStickeeAds(int.Parse(appID));
                break;
            case "NotReady":
                Debug.Log("StickeeAd sa ID-jem: " + appID + " nije dostupan");
                break;
            default:
                Debug.Log("GRESKA. Lose prosledjena poruka f-ji InterstitialStatus");
                break;
        }
    }
    /// <summary>
    /// Reaction of default CurrentTimeFromServer command from the server
    /// </summary>
    /// <param name="date"></param>
    void CurrentTime(string date)
    {
        Debug.Log("Trenutno vreme na serveru je: " + date);
    }

    /// <summary>
    /// permissionCheck is true while a CheckAndRequestPermission request awaits its
    /// PermissionStatus reply.
    /// </summary>
    public static bool storageGranted = false;
    public static bool permissionCheck = false;
    void PermissionStatus(string s)
    {
        // Any reply ends the pending check, even an unrecognized one. That case leaves
        // storageGranted as it was.
        permissionCheck=false;
        if (s == "Granted")
        {
            storageGranted=true;
        }
        else if (s == "Denied")
        {
            storageGranted=false;
        }
        else
        {
            Debug.Log("GRESKA. Lose prosledjena poruka f-ji PermissionStatus");
        }
    }

    #region CALL ANDROID

    public void RemoveAds()
    {

        // Every Android call follows this pattern. It fetches UnityPlayer.currentActivity, invokes
        // the named Java method, and disposes both handles. Any exception is caught and logged, so
        // these methods never throw and report no failure to the caller. IDs are passed as
        // strings.
        try
        {
            using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (AndroidJavaObject currentActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                currentActivity.Call("RemoveAds");
            }
        }

        catch
        {
            Debug.Log("Error Contacting Android!");
        }
    }
    /// <summary>
    /// Enables custom info for any ad (int-admob ID, int-unity ID, string-MC ID ....), in this case that new ad is associated as banner type.
    /// </summary>
    /// <param name="ID"></param>
    public void IsBannerAvailable(int ID)
    {

		try
		{
			using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			using (AndroidJavaObject currentActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				currentActivity.Call("IsBannerAvailable",ID.ToString());
			}
		}

		catch
		{
			Debug.Log("Error Contacting Android!");
		}
	}

    /// <summary>
    /// Enables custom info for any ad (int-admob ID, int-unity ID, string-MC ID ....), in this case that new ad is associated as banner type.
    /// </summary>
    /// <param name="ID"></param>
    public void ShowBanner(int ID)
	{
        try
        {
            using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (AndroidJavaObject currentActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                currentActivity.Call("ShowBanner", ID.ToString());
            }
        }

        catch
        {
            Debug.Log("Error Contacting Android!");
        }
    }

    public void HideBanner()
	{
        try
        {
            using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (AndroidJavaObject currentActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                currentActivity.Call("HideBanner");
            }
        }

        catch
        {
            Debug.Log("Error Contacting Android!");
        }
    }
    /// <summary>
    /// Enables custom info for any ad (int-admob ID, int-unity ID, string-MC ID ....), in this case that new ad is associated as interstitial type.
    /// </summary>
    /// <param name="ID"></param>
    public void IsInterstitialAvailable(int ID)
    {

        try
        {
            using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (AndroidJavaObject currentActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                currentActivity.Call("IsInterstitialAvailable", ID.ToString());
            }
        }

        catch
        {
            Debug.Log("Error Contacting Android!");
        }
    }

    /// <summary>
    /// Enables custom info for any ad (int-admob ID, int-unity ID, string-MC ID ....), in this case that new ad is associated as interstitial type.
    /// </summary>
    /// <param name="ID"></param>
    public void ShowInterstitial(int ID)
    {
        try
        {
            using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (AndroidJavaObject currentActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                currentActivity.Call("ShowInterstitial", ID.ToString());
            }
        }

        catch
        {
            Debug.Log("Error Contacting Android!");
        }
    }

    /// <summary>
    /// Enables custom info for any ad (int-admob ID, int-unity ID, string-MC ID ....), in this case that new ad is associated as start-interstitial type.
    /// </summary>
    /// <param name="ID"></param>
    public void ShowStartInterstitial(int ID)
    {
        try
        {
            using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (AndroidJavaObject currentActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                currentActivity.Call("ShowStartInterstitial", ID.ToString());
            }
        }

        catch
        {
            Debug.Log("Error Contacting Android!");
        }
    }


    /// <summary>
    /// Enables custom info for any ad (int-admob ID, int-unity ID, string-MC ID ....), in this case that new ad is associated as exit-interstitial type.
    /// </summary>
    /// <param name="ID"></param>
    public void ShowExitInterstitial(int ID)
    {
        try
        {
            using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (AndroidJavaObject currentActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                currentActivity.Call("ShowExitInterstitial", ID.ToString());
            }
        }

        catch
        {
            Debug.Log("Error Contacting Android!");
        }

    }

    /// <summary>
    /// Enables custom info for any ad (int-admob ID, int-unity ID, string-MC ID ....), in this case that new ad is associated as video type (reward).
    /// </summary>
    /// <param name="ID"></param>
    public void IsVideoRewardAvailable(int ID)
    {

        try
        {
            using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (AndroidJavaObject currentActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                currentActivity.Call("IsVideoRewardAvailable", ID.ToString());
            }
        }

        catch
        {
            Debug.Log("Error Contacting Android!");
        }
    }
    /// <summary>
    /// Enables custom info for any ad (int-admob ID, int-unity ID, string-MC ID ....), in this case that new ad is associated as video (reward) type.
    /// </summary>
    /// <param name="ID"></param>
    public void ShowVideoReward(int ID)
	{
        try
        {
            using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (AndroidJavaObject currentActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                currentActivity.Call("ShowVideoReward", ID.ToString());
            }
        }

        catch
        {
            Debug.Log("Error Contacting Android!");
        }
    }

    /// <summary>
    /// The method calls Native method "ShowStickeeAds" which display ad of given type and given ad ID.
    /// </summary>
    /// <param name="ID"></param>
    public void ShowStickeeAds(int ID)
    {
        try
        {
            using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (AndroidJavaObject currentActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                currentActivity.Call("ShowStickeeAds", ID.ToString());
            }
        }

        catch
        {
            Debug.Log("Error Contacting Android!");
        }
    }

    /// <summary>
    /// The method calls Native method "HideStickeeAds" which hides ad of given type and given ad ID.
    /// </summary>
    /// <param name="ID"></param>
    public void HideStickeeAds(int ID)
    {
        try
        {
            using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (AndroidJavaObject currentActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                currentActivity.Call("HideStickeeAds", ID.ToString());
            }
        }

        catch
        {
            Debug.Log("Error Contacting Android!");
        }
    }

    public void IsStickeeAdsAvailable(int ID)
    {
        try
        {
            using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (AndroidJavaObject currentActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                currentActivity.Call("IsStickeeAdsAvailable", ID.ToString());
            }
        }

        catch
        {
            Debug.Log("Error Contacting Android!");
        }
    }
    /// <summary>
    /// Method serves to get current time from server
    /// </summary>
    public void GetCurrentTimeFromServer()
    {
        try
        {
            using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (AndroidJavaObject currentActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                currentActivity.Call("GetCurrentTimeFromServer");
            }
        }

        catch
        {
            Debug.Log("Error Contacting Android!");
        }
    }

    /// <summary>
    /// The method calls Native method "getValueFromServer" which take value from server.
    /// </summary>
    /// <param name="serverOptionID"></param>
    /// <param name="serverFieldID"></param>
    public void GetValueFromServer(int serverOptionID, int serverFieldID)
    {
        try
        {
            using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (AndroidJavaObject currentActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                currentActivity.Call("getValueFromServer",serverOptionID.ToString(),serverFieldID.ToString());
            }
        }

        catch
        {
            Debug.Log("Error Contacting Android!");
        }
    }

    public void GetValueFromServerByButton()
    {
        try
        {
            using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (AndroidJavaObject currentActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                // SetOptionIDByButton and SetFieldIDByButton must both be called first. Otherwise
                // the null field throws inside the try, and only the error log appears.
                currentActivity.Call("getValueFromServer",optionID.ToString(), fieldID.ToString());
            }
        }

        catch
        {
            Debug.Log("Error Contacting Android!");
        }
    }

    public void SetOptionIDByButton(int option_ID)
    {
        optionID = option_ID.ToString();
    }
    /// <summary>
    /// The method sets the field (efect, master...) into which the value is taken from the server
    /// </summary>
    /// <param name="field_ID"></param>
    public void SetFieldIDByButton(int field_ID)
    {
        fieldID = field_ID.ToString();
    }
    /// <summary>
    /// The method determines whether given ad is ready for display. If it is, ADstatus function will be triggered.
    /// </summary>
    /// <param name="ID"></param>
    public void IsADreadyForActionForID(int ID)
    {
        try
        {
            using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (AndroidJavaObject currentActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                currentActivity.Call("IsADreadyForActionForID", ID.ToString());
            }
        }

        catch
        {
            Debug.Log("Error Contacting Android!");
        }
    }

    /// <summary>
    /// The method checks for given permission.
    /// </summary>
    /// <param name="s"></param>
    public void CheckAndRequestPermission(string s)
    {
        // The flag is set before the call so it already reads pending when the reply arrives. The
        // catch clears it because no reply will come.
        permissionCheck = true;
        try
        {
            using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (AndroidJavaObject currentActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                currentActivity.Call("CheckAndRequestPermission",s);
            }
        }

        catch
        {
            permissionCheck = false;
            Debug.Log("Error Contacting Android!");
        }
    }

    public void CheckForAppInstalled(string packageName)
    {

        try
        {
            using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (AndroidJavaObject currentActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                currentActivity.Call("CheckForAppInstalled", packageName);
            }
        }

        catch
        {
            Debug.Log("Error Contacting Android!");
        }
    }

    public void AppInstalledStatus(string status)
    {
        // Only the exact text "installed" pays out. Each such message adds 300 again.
        if (status == "installed")
        {
            MyPlayer.AddMoney(300);
        }
    }

    public void CMSLoadingStarted()
    {
        try
        {
            using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (AndroidJavaObject currentActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                currentActivity.Call("CMSLoadingStarted");
            }
        }

        catch
        {
            Debug.Log("Error Contacting Android!");
        }
    }


    public void CMSLoadingHidden()
    {
        try
        {
            using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (AndroidJavaObject currentActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                currentActivity.Call("CMSLoadingHidden");
            }
        }

        catch
        {
            Debug.Log("Error Contacting Android!");
        }
    }

    public void HideFakeLoadingCallback(string message)
    {
        FakeLoading.Instance.SetShowFakeLoading();
    }
    #endregion
    public void SetStartInterstitialAvailability(string message)
    {
        // message must be an integer. For example, "7" stores ID 7 and marks it ready. Zero or a
        // negative value marks it not ready and keeps the previous ID, initially -1.
        if (int.Parse(message) > 0)
        {
            START_INTERSTITIAL_ID = int.Parse(message);
            startInterstitialReady = true;
        }
        else
        {
            startInterstitialReady = false;
        }
    }

    public void StartInterstitialBeforeSplashFinished()
    {
        try
        {
            using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (AndroidJavaObject currentActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                currentActivity.Call("StartInterstitialBeforeSplashFinished");
            }
        }

        catch
        {
            Debug.Log("Error Contacting Android!");
        }
    }

    public void DisableLog()
    {
        // This silences every Debug.Log in the app, including the error logs in this class.
        Debug.logger.logEnabled = false;
    }

    public static bool startInterstitialVisible = false;
    public bool exitIntertitialShown = false;

}
