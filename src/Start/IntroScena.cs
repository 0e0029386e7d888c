using UnityEngine;

// "Intro scena" (build index 0): ceka kratko i ucitava "Meni scena" (IntroLoading).
// Ovde su menadzeri koji ostaju kroz sve scene (DontDestroyOnLoad), a nemaju proveru duplikata ili trebaju od pocetka:
//	ZenvirixCMS    - IntroLoading (ZenvirixCMS.Instance); Android strana mu salje poruke (SendMessage na "ZenvirixCMS");
//	                 tu je i DoOnMainThread (izvrsava akcije iz reda na glavnoj niti)
//	FakeLoading    - child 0 = popup (ugasen), njegova deca 0 i 1 se pomeraju ispred kamere (OnLevelLoaded)
//	ZenvirixManager - PriceInApp / InAppPurchased / FacebookPosted sa telefona
//	Server         - FacebookManager (Awake cita Shop.xml; trazi ga LanguageManager i InterfejsMain)
//	Main Camera    - Camera.main za FakeLoading.OnLevelLoaded
public static class IntroScena {
	public static void Napravi() {
		GameObject kamera = MeniScena.Objekat("Main Camera", null);
		kamera.AddComponent<Camera>();

		GameObject cms = MeniScena.Objekat("ZenvirixCMS", null);
		cms.AddComponent<ZenvirixCMS>();
		cms.AddComponent<DoOnMainThread>();

		GameObject fake = MeniScena.Objekat("FakeLoading", null);
		fake.AddComponent<FakeLoading>();
		GameObject popup = MeniScena.Objekat("FakeLoading popup", fake.transform);
		MeniScena.Objekat("FakeLoading logo", popup.transform);
		MeniScena.Objekat("FakeLoading pozadina", popup.transform);
		popup.SetActive(false);

		MeniScena.Objekat("ZenvirixManager", null).AddComponent<ZenvirixManager>();
		MeniScena.Objekat("Server", null).AddComponent<FacebookManager>();

		IntroLoading intro = MeniScena.Objekat("IntroLoading", null).AddComponent<IntroLoading>();
		intro.loadOnStart = true;
		intro.timeToLoad = 1f;
	}
}
