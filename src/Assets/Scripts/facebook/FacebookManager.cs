/*
 * Keeps one object alive across scene loads and loads the shop item data through
 * Parser.readXMLShopItems when it wakes. Static fields hold login, page, like and reward state
 * that other code can read through the class without an instance.
 */
using UnityEngine;
using System;

public class FacebookManager : MonoBehaviour
{
    /// <summary>
    /// Static, so the flag outlives scene changes and is read through the class.
    /// </summary>
    public static bool Ulogovan = false;
    public static string stranica = string.Empty;
    private static bool otisaoDaLajkuje = false;
    public static string IDstranice = string.Empty;

    private bool isInit = false;

    private DateTime timeToShowNextElement = new DateTime();

    private string buyWhat = string.Empty;
    private bool leftApp = false;
    private static bool lajkovao = false;
    private int i = 1;
    private GameObject likeFacebook;
    private bool callLogin = false;

    private static int nagrada = 0;

    public static string lokacijaProvere = "Shop";

    private static bool isOpenPage;
    private bool isAlreadyCallGetPermisson = false;

    private static bool isLogin = false;

    public void SetLoginButtonText(bool isLogin)
    {
    }

    void Awake()
    {
        // The object stays when a new scene loads instead of being destroyed with the old one.
        DontDestroyOnLoad(gameObject);

        // Shop items are read in Awake, before this object's Start runs.
        Parser.readXMLShopItems();
    }

    // Use this for initialization
    void Start()
    {
    }

    public void SetActiveLikeFacebook(GameObject likeButton, bool flag)
    {	
    }

    private void OnInitComplete()
    {
    }

    private void OnHideUnity(bool isGameShown)
    {
    }

    public void FacebookLogin()
    {
    }

    public void AutoLogin()
    {
    }

    public void SetLogedIn()
    {
    }

    public void UserLogin()
    {
    }

    public void UserLogOut()
    {
    }

    private void UpdateDataToParse()
    {
    }

    private void UploadPhotoOnFacebook()
    {
    }

    public void SharePost()
    {
    }

    public void OpenPage()
    {
    }

    void OnApplicationPause(bool pauseStatus)
    {
    }

    public void CheckLikes()
    {
    }

    public void BuyInApp(string what)
    {
    }

    public void Parse_NewInApps(bool isNewInApps, int coins)
    {
    }

    #region Save link login

    public void ShowLogInPopUp()
    {
    }

    public void HideLogInPopUp()
    {
    }

    #endregion
}
