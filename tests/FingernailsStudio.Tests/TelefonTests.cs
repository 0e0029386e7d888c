/*
 * Drives the game's phone-side callbacks and scene components by sending string messages to scene
 * objects and stepping the host clock. Results are checked through the Coins pref, static flags
 * and on-screen text. Izlaz captures Console output while an action runs, and that output is how
 * logged messages, phone calls and OpenURL requests are checked. Meni starts a fresh game and
 * returns the ZenvirixCMS object that receives messages, while Farbanje also presses "Dugme New"
 * to enter the painting screen. Tests that change statics such as storageGranted or bannerReady
 * set them back afterward.
 */
using System;
using System.IO;
using ArabicSupport;
using UnityEngine;
using UnityEngine.Rendering;
using Xunit;

// Calls from the phone side and components, through the objects that hold them, in this process.
public class TelefonTests
{
	// What the game prints (Debug.Log, the phone, OpenURL) while the action runs.
	static string Izlaz(Action akcija)
	{
		// The old writer is restored in finally, so an exception inside the action cannot leave
		// Console redirected for later tests.
		TextWriter stari = Console.Out;
		var izlaz = new StringWriter();
		Console.SetOut(izlaz);
		try { akcija(); }
		finally { Console.SetOut(stari); }
		return izlaz.ToString();
	}

	static GameObject Meni()
	{
		UIgri.Pokreni();
		Host.Wait(3);
		return GameObject.Find("ZenvirixCMS");
	}

	static GameObject Farbanje()
	{
		GameObject cms = Meni();
		Host.Click("Dugme New");
		Host.Wait(3);
		return cms;
	}

	static int Novcici => PlayerPrefs.GetInt("Coins");

	[Fact]
	public void VideoIInstaliranaAplikacijaDajuNovcice()
	{
		GameObject cms = Farbanje();
		// Reward#6 is expected to take coins from 0 to 60. "notInstalled" adds nothing,
		// "installed" adds 300 for a total of 360, and MyPlayer.myUser.coins must match the pref.
		cms.SendMessage("VideoRewardStatus", "Reward#6");
		Assert.Equal(60, Novcici);
		cms.SendMessage("AppInstalledStatus", "notInstalled");
		Assert.Equal(60, Novcici);
		cms.SendMessage("AppInstalledStatus", "installed");
		Assert.Equal(360, Novcici);
		Assert.Equal(360, MyPlayer.myUser.coins);

		cms.SendMessage("VideoRewardStatus", "NotReady#6");
		Host.Step();
		Assert.Equal(LanguageManager.noVideoAvailable, GameObject.Find("PopupAlert/New Text").GetComponent<TextMesh>().text);
		// After a NotReady message, the alert is expected at y 2.4698 after one step and back at
		// 19.1 after 3.5 seconds, compared to 3 decimals.
		Assert.Equal(2.4698f, GameObject.Find("PopupAlert").transform.localPosition.y, 3);
		Host.Wait(3.5f);
		Assert.Equal(19.1f, GameObject.Find("PopupAlert").transform.localPosition.y, 3);
	}

	[Fact]
	public void DozvolaIReklame()
	{
		GameObject cms = Meni();
		ZenvirixCMS zenvirix = cms.GetComponent<ZenvirixCMS>();
		bool bilo = ZenvirixCMS.storageGranted;
		try
		{
			// With storageGranted false, CheckAndRequestPermission sets permissionCheck. Two steps
			// later the check has ended with storage granted, and a Denied callback then clears
			// it.
			ZenvirixCMS.storageGranted = false;
			zenvirix.CheckAndRequestPermission("STORAGE");
			Assert.True(ZenvirixCMS.permissionCheck);
			Host.Step(2);
			Assert.False(ZenvirixCMS.permissionCheck);
			Assert.True(ZenvirixCMS.storageGranted);
			cms.SendMessage("PermissionStatus", "Denied");
			Assert.False(ZenvirixCMS.storageGranted);

			// The test expects NotReady#4 to set exitIntertitialShown but NotReady#2 not to.
			cms.SendMessage("InterstitialStatus", "NotReady#2");
			Assert.False(zenvirix.exitIntertitialShown);
			cms.SendMessage("InterstitialStatus", "NotReady#4");
			Assert.True(zenvirix.exitIntertitialShown);

			// The argument is expected to become START_INTERSTITIAL_ID and mark the interstitial
			// ready, while "0" is expected to clear readiness.
			cms.SendMessage("SetStartInterstitialAvailability", "5");
			Assert.True(ZenvirixCMS.startInterstitialReady);
			Assert.Equal(5, ZenvirixCMS.START_INTERSTITIAL_ID);
			cms.SendMessage("SetStartInterstitialAvailability", "0");
			Assert.False(ZenvirixCMS.startInterstitialReady);
		}
		finally
		{
			ZenvirixCMS.storageGranted = bilo;
			ZenvirixCMS.startInterstitialReady = false;
			ZenvirixCMS.START_INTERSTITIAL_ID = -1;
		}
	}

	[Fact]
	public void PorukeKojeSamoBeleze()
	{
		GameObject cms = Meni();
		// BannerStatus Ready changes the static bannerReady, so its old value is saved here and
		// put back after the capture.
		bool baner = ZenvirixCMS.bannerReady;
		string izlaz = Izlaz(() => {
			cms.SendMessage("OnCMSReady", "true");
			cms.SendMessage("ShowMessage", "zdravo");
			// Of "7#10#83", only the first field, 7, is expected in the log line.
			cms.SendMessage("ReturnedValueFromServer", "7#10#83");
			cms.SendMessage("CurrentTime", "12:00");
			cms.SendMessage("ADstatus", "Ready#3");
			cms.SendMessage("BannerStatus", "Ready");
			cms.SendMessage("StickeeStatus", "Ready#7");
			Host.Step(2);
		});
		ZenvirixCMS.bannerReady = baner;
		Assert.Contains("CMS je inicijalizovan", izlaz);
		Assert.Contains("showMessage zdravo", izlaz);
		Assert.Contains("Procitana vrednost sa servera je: 7", izlaz);
		Assert.Contains("Trenutno vreme na serveru je: 12:00", izlaz);
		Assert.Contains("Reklama sa ID: 3 je spremna", izlaz);
		Assert.Contains("BANNER READY", izlaz);
		Assert.Contains("phone: ShowStickeeAds(\"7\")", izlaz);
		// The captured output must not contain "Exception", so each handler is expected to run
		// without throwing.
		Assert.DoesNotContain("Exception", izlaz);
	}

	[Fact]
	public void CeneKupovinaIFacebook()
	{
		Farbanje();
		GameObject menadzer = GameObject.Find("ZenvirixManager");
		// The text after '#' goes on the medium card under Ios Inapp2, while the Ios Inapp1 card
		// keeps its default 1.99$.
		menadzer.SendMessage("PriceInApp", "medium#5,49 EUR");
		Assert.Equal("5,49 EUR", GameObject.Find("IN App Holder IOS/Ios Inapp2/In app kartice_7").transform.GetChild(0).GetComponent<TextMesh>().text);
		Assert.Equal("1.99$", GameObject.Find("IN App Holder IOS/Ios Inapp1/In app kartice_7").transform.GetChild(0).GetComponent<TextMesh>().text);

		// small, medium and large are expected to add 800, 3000 and 9000 coins, giving 800, 3800
		// and 12800. RemoveAds sets its pref to 1 and adds no coins, and the DeleteKey before it
		// makes sure that 1 comes from this purchase.
		menadzer.SendMessage("InAppPurchased", "small");
		Assert.Equal(800, Novcici);
		menadzer.SendMessage("InAppPurchased", "medium");
		Assert.Equal(3800, Novcici);
		menadzer.SendMessage("InAppPurchased", "large");
		Assert.Equal(12800, Novcici);
		PlayerPrefs.DeleteKey("RemoveAds");
		menadzer.SendMessage("InAppPurchased", "RemoveAds");
		Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
		Assert.Equal(12800, Novcici);

		// The user name after '#' in "faceOK#Ana" is expected to appear in the log.
		string izlaz = Izlaz(() => menadzer.SendMessage("FacebookPosted", "faceOK#Ana"));
		Assert.Contains("usera sa imenom: Ana", izlaz);
	}

	[Fact]
	public void PauzaPokazujeLazniLoadingDoIstekaVremena()
	{
		Meni();
		GameObject popup = GameObject.Find("FakeLoading").transform.GetChild(0).gameObject;
		// Pausing the host is expected to show the fake loading popup and log a CMSLoadingStarted
		// phone call.
		string izlaz = Izlaz(() => Host.Pause());
		Assert.True(popup.activeSelf);
		Assert.Contains("phone: CMSLoadingStarted()", izlaz);
		Host.Resume();
		// One second before fakeLoadingRemovalTimer runs out the popup is still up, and half a
		// second after it must be gone.
		Host.Wait(FakeLoading.fakeLoadingRemovalTimer - 1);
		Assert.True(popup.activeSelf);
		Host.Wait(1.5f);
		Assert.False(popup.activeSelf);
	}

	[Fact]
	public void UFarbanjuITelefonGaSkriva()
	{
		GameObject cms = Farbanje();
		GameObject popup = GameObject.Find("FakeLoading").transform.GetChild(0).gameObject;
		Host.Pause();
		Assert.True(popup.activeSelf);
		Assert.True(GameObject.Find("ThumbCamera").transform.GetChild(0).gameObject.activeSelf);
		Host.Resume();
		// In the painting screen, pausing also shows the ThumbCamera child. The
		// HideFakeLoadingCallback message hides both without waiting for the timer.
		cms.SendMessage("HideFakeLoadingCallback", "");
		Assert.False(popup.activeSelf);
		Assert.False(GameObject.Find("ThumbCamera").transform.GetChild(0).gameObject.activeSelf);
	}

	[Fact]
	public void ArapskiTekstoviNaStartu()
	{
		UIgri.Pokreni();
		// Arabic letters followed by digits, given unchanged to all three components.
		string arapski = "مَرْحَبًا بكم 123";
		GameObject tekst3d = new GameObject("Fix3d");
		tekst3d.AddComponent<TextMesh>();
		Fix3dTextCS fix3d = tekst3d.AddComponent<Fix3dTextCS>();
		fix3d.text = arapski;
		fix3d.tashkeel = false;
		GameObject gui = new GameObject("FixGUI");
		gui.AddComponent<GUIText>();
		gui.AddComponent<FixGUITextCS>().text = arapski;
		GameObject primer = new GameObject("Primer");
		primer.AddComponent<GUIText>();
		primer.AddComponent<SetArabicTextExample>().text = arapski;
		// One step lets each component write its converted text.
		Host.Step();

		// Each component is expected to use different Fix flags: Fix3dTextCS with tashkeel off
		// uses false,true, and FixGUITextCS uses true,true. The example component writes the raw
		// text on its own line and ends with the false,false result.
		Assert.Equal(ArabicFixer.Fix(arapski, false, true), tekst3d.GetComponent<TextMesh>().text);
		Assert.Equal(ArabicFixer.Fix(arapski, true, true), gui.GetComponent<GUIText>().text);
		Assert.EndsWith("\n" + ArabicFixer.Fix(arapski, false, false), primer.GetComponent<GUIText>().text);
		Assert.Contains("\n" + arapski + "\n", primer.GetComponent<GUIText>().text);
	}

	[Fact]
	public void KomponenteUMeniju()
	{
		Meni();
		Assert.Equal(DepthTextureMode.Depth, GameObject.Find("Main Camera").GetComponent<Camera>().depthTextureMode);

		Host.Click("Dugme inventori");
		// The inventory is opened first so the Privacy Policy button can be clicked, and that
		// click is expected to log an OpenURL.
		string izlaz = Izlaz(() => Host.Click("Privacy Policy"));
		Assert.Contains("OpenURL: https://www.examplestudio.com/privacy-policy", izlaz);

		int puta = 0;
		// Queued actions are expected to run on the next step rather than when they are enqueued,
		// and the queue is empty afterward.
		DoOnMainThread.ExecuteOnMainThread.Enqueue(() => puta++);
		DoOnMainThread.ExecuteOnMainThread.Enqueue(() => puta++);
		Assert.Equal(0, puta);
		Host.Step();
		Assert.Equal(2, puta);
		Assert.Empty(DoOnMainThread.ExecuteOnMainThread);
	}

	[Fact]
	public void OpenUrlSamoKadaMrezaOdgovori()
	{
		Meni();
		Aplikacija aplikacija = GameObject.Find("Aplikacija").GetComponent<Aplikacija>();
		string fajl = Path.GetTempFileName();
		string izlaz = Izlaz(() => {
			// The web address is expected not to open within five steps in the test host, while
			// the local temp file opens, so a URL is opened only after its network check succeeds.
			aplikacija.OpenUrlWithNetCheck("https://www.examplestudio.com/");
			aplikacija.OpenUrlWithNetCheck("file://" + fajl);
			Host.Step(5);
		});
		Assert.DoesNotContain("OpenURL: https://www.examplestudio.com/", izlaz);
		Assert.Contains("OpenURL: file://" + fajl, izlaz);
	}

	[Fact]
	public void RotationScriptOkreceRoditelja()
	{
		UIgri.Pokreni();
		GameObject roditelj = new GameObject("Roditelj");
		roditelj.transform.eulerAngles = new Vector3(0, 0, 10);
		GameObject dete = new GameObject("Dete");
		dete.transform.parent = roditelj.transform;
		dete.AddComponent<rotationScript>();
		Host.Step();
		// Seeding with 3 twice makes the angle drawn here equal the one rotationScript draws on
		// AnimationOver. The parent's z should then be 10 plus that angle, wrapped at 360.
		UnityEngine.Random.InitState(3);
		int ugao = UnityEngine.Random.Range(0, 360);
		// A zero angle would let the final check pass even if nothing rotated.
		Assert.NotEqual(0, ugao);
		UnityEngine.Random.InitState(3);
		dete.SendMessage("AnimationOver");
		Host.Step(2);
		Assert.Equal((10 + ugao) % 360, roditelj.transform.eulerAngles.z, 2);
	}
}
