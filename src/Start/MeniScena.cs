using UnityEngine;

// "Meni scena" (build index 1): pravi samo ono sto skripte menija traze (sve na sloju 0 = UI, raycast maska 1 << 0).
//	Interfejs kamera  - Camera, InterfejsMain, Animation ("Meni ide ka load interfejs"); LoadItem/LoadKarticeManager je traze
//	Main Camera       - Camera.main, Animation "Meni ide ka load" (localPosition.x 0 -> 20: album u kadru; Escape to cita),
//	                    EnableCameraDepthInForward
//	MENI prvi         - AnimMeniInterfejs, "Meni izlazi" (StartEvent, "Dugme Load" SpriteRenderer ugasen -> upaljen; skala
//	                    New/Load/Rate 0 -> 1), "Settings izlazi" (StartEventSettings; skala Sound/zastava/Privacy 0 -> 1);
//	                    dugmad sa "New Text" (LanguageManager), RemoveAds/Restore (InterfejsMain ih gasi), Privacy Policy
//	                    (PrivacyPolicyHelper, otvara policyURL na tap)
//	Izabrana zastava, Izabrana zastava1..20 - SpriteRenderer (sprite zastave; 1..19 = LanguageManager.dicDugmeJezik),
//	                    "Zastava izlazi" pali SpriteRenderer (InterfejsMain.LanguageInterface ide do 20)
//	BackToMain        - "Back to menu" (skala 0 -> 1: dugme se pojavi), "New Text"
//	Load Album        - LoadKarticeManager (kamera), LOAD_red_0..3 (LoadKartica, "Load scroll" pomera red po y),
//	                    KARTICA LOAD 0/1 (LoadItem, BoxCollider, "slika load delete" gasi "Load?"
//	                    i pali "Delete?"), ThumbLoad, New Text, Delete, Textura Dugmici_18/{Load?, Delete?, Textura Dugmici_11, _12}
//	Loading paket     - LOADING (Animator "flag"), Loading odvojen (AnimLoadingCircle, "Loading vrti dolazi" Start/EndEvent)
//	intro paket       - LOADING (AnimLoadingIntro, "Intro privanex" EndEvent na kraju), LOADING/Loading_1 (SpriteRenderer)
//	Holder lakova meni - Animation (AnimLoadingIntro je pusta)
//	IN App Holder desni - DailyRewards, "In app desni" (skala 0 -> 1, EndEvent na kraju), "in app desni odlazi" (1 -> 0),
//	                    day1 (Animation "Day<n> dugme")
//	Popup  Log in     - "New Text" (LanguageManager)
//	LanguageManager, PopupAlert (AlertMessage, "New Text", AlertClose), Aplikacija - DontDestroyOnLoad sa proverom duplikata;
//	                    prvi put trebaju u meniju (PopupAlert.Start trazi LanguageManager)
public static class MeniScena {
	const float trajanjeUI = 0.15f;	// duzina klipova interfejsa (sekunde): lanac dva klipa stane u jednu komandu (10 frejmova)

	public static void Napravi() {
		// Menadzeri koji ostaju kroz scene. LanguageManager prvi: njegov Start procita sacuvani jezik pre nego sto ga
		// InterfejsMain.Start postavi (inace bi upisao podrazumevani "_eng" preko sacuvanog)
		LanguageManager jezik = Objekat("LanguageManager", null).AddComponent<LanguageManager>();
		jezik.regularFont = Font("Regular");
		jezik.fallBackFont = Font("FallBack");
		jezik.koreanFont = Font("Korean");

		// Kamere
		GameObject glavnaKamera = Objekat("Main Camera", null);
		glavnaKamera.AddComponent<Camera>();
		glavnaKamera.AddComponent<EnableCameraDepthInForward>();
		AnimationClip klip = Klip();
		klip.SetCurve("", typeof(Transform), "localPosition.x", AnimationCurve.Linear(0, 0, trajanjeUI, 20));
		Dodaj(glavnaKamera, klip, "Meni ide ka load");

		GameObject interfejsKamera = Objekat("Interfejs kamera", null);
		Camera kameraUI = interfejsKamera.AddComponent<Camera>();
		kameraUI.orthographic = true;
		kameraUI.orthographicSize = 10;
		interfejsKamera.AddComponent<Animation>();	// "Meni ide ka load interfejs"
		interfejsKamera.AddComponent<InterfejsMain>();

		GameObject alert = Objekat("PopupAlert", null);
		alert.transform.localPosition = new Vector3(-108.92f, 19.1f, 27.22f);
		alert.AddComponent<Animation>();	// "Popup reset"
		alert.AddComponent<AlertMessage>();
		Tekst("New Text", alert.transform);
		Dugme("AlertClose", alert.transform);

		Aplikacija aplikacija = Objekat("Aplikacija", null).AddComponent<Aplikacija>();
		aplikacija.rateUrlGooglePlay = "https://play.google.com/store/apps/details?id=com.examplestudio.nails3d";
		aplikacija.arrDownloadInstall = new string[] {
			"https://play.google.com/store/apps/details?id=com.examplestudio.nailpolish",
			"https://play.google.com/store/apps/details?id=com.examplestudio.manicure",
		};

		// Glavni meni
		GameObject meni = Objekat("MENI prvi", null);
		// "Meni izlazi" pokazuje glavna dugmad, "Settings izlazi" podesavanja (skala 0 -> 1); na pocetku je meni
		string[] glavnaDugmad = { "Dugme New", "Dugme Load", "Dugme Rate" };
		string[] podesavanja = { "Dugme Sound", "Izabrana zastava", "Privacy Policy" };
		klip = Klip();
		Dogadjaj(klip, 0, "StartEvent");
		Ukljuci(klip, "Dugme Load", typeof(SpriteRenderer), false, true);
		foreach (string dugme in glavnaDugmad) Skaliraj(klip, dugme, 0, 1);
		Dodaj(meni, klip, "Meni izlazi");
		klip = Klip();
		Dogadjaj(klip, 0, "StartEventSettings");
		foreach (string dugme in podesavanja) Skaliraj(klip, dugme, 0, 1);
		Dodaj(meni, klip, "Settings izlazi");
		meni.AddComponent<AnimMeniInterfejs>();

		Tekst("New Text", Dugme("Dugme New", meni.transform).transform);
		GameObject dugmeLoad = Dugme("Dugme Load", meni.transform);
		dugmeLoad.AddComponent<SpriteRenderer>();
		Tekst("New Text", dugmeLoad.transform);
		Tekst("New Text", Dugme("Dugme Rate", meni.transform).transform);
		Tekst("New Text", Dugme("Dugme Sound", meni.transform).transform);
		Tekst("New Text", Dugme("Dugme inventori", meni.transform).transform);
		Dugme("Dugme RemoveAds", meni.transform);
		Dugme("Dugme Restore", meni.transform);
		Dugme("Privacy Policy", meni.transform).AddComponent<PrivacyPolicyHelper>().policyURL = "https://www.examplestudio.com/privacy-policy";

		// Zastave (izabrani jezik i lista jezika)
		Dugme("Izabrana zastava", meni.transform).AddComponent<SpriteRenderer>();
		foreach (string dugme in podesavanja) meni.transform.FindChild(dugme).localScale = Vector3.zero;
		GameObject zastave = Objekat("Zastave", meni.transform);
		for (int i = 1; i <= 20; i++) {
			GameObject zastava = Objekat("Izabrana zastava" + i, zastave.transform);
			SpriteRenderer slika = zastava.AddComponent<SpriteRenderer>();
			slika.enabled = false;
			if (i <= kodoviJezika.Length) {	// dvadesetu pokrece samo LanguageInterface; nema jezik, ne tapka se
				zastava.AddComponent<BoxCollider>();
				slika.sprite = Slika("zastava" + kodoviJezika[i - 1]);
			}
			klip = Klip();
			Ukljuci(klip, "", typeof(SpriteRenderer), false, true, true);
			Dodaj(zastava, klip, "Zastava izlazi");
		}

		GameObject nazad = Dugme("BackToMain", null);
		klip = Klip();
		Skaliraj(klip, "", 0, 1);
		Dodaj(nazad, klip, "Back to menu");
		Tekst("New Text", nazad.transform);

		Tekst("New Text", Objekat("Popup  Log in", null).transform);

		// Album sacuvanih dizajna
		GameObject album = Objekat("Load Album", null);
		album.AddComponent<LoadKarticeManager>().kamera = interfejsKamera;
		for (int red = 0; red < 4; red++) {
			GameObject redKartica = Objekat("LOAD_red_" + red, album.transform);
			klip = Klip();
			// red se penje kroz klip (prati prst: LoadKarticeManager pomera klip napred kad prst ide gore); na 90/220 je
			// u sredini (y = 0); redovi 0..3 na 0, 55, 110, 165/220 su u kadru (LoadKartica: -8.9 < y < 10)
			klip.SetCurve("", typeof(Transform), "localPosition.y", AnimationCurve.Linear(0, -20f * 90 / 220, 1, 20f * 130 / 220));
			Dodaj(redKartica, klip, "Load scroll");
			redKartica.AddComponent<LoadKartica>();
			KarticaLoad("KARTICA LOAD 0", redKartica.transform);
			KarticaLoad("KARTICA LOAD 1", redKartica.transform);
		}

		// Loading
		GameObject loadingPaket = Objekat("Loading paket", null);
		Objekat("LOADING", loadingPaket.transform).AddComponent<Animator>();
		GameObject loadingOdvojen = Objekat("Loading odvojen", loadingPaket.transform);
		klip = Klip();
		Dogadjaj(klip, 0, "StartEvent");
		Dogadjaj(klip, trajanjeUI, "EndEvent");
		Dodaj(loadingOdvojen, klip, "Loading vrti dolazi");
		loadingOdvojen.AddComponent<AnimLoadingCircle>();

		GameObject introPaket = Objekat("intro paket", null);
		GameObject introLoading = Objekat("LOADING", introPaket.transform);
		klip = Klip();
		Dogadjaj(klip, 1f, "EndEvent");
		Dodaj(introLoading, klip, "Intro privanex");
		introLoading.AddComponent<AnimLoadingIntro>();
		Objekat("Loading_1", introLoading.transform).AddComponent<SpriteRenderer>();

		Objekat("Holder lakova meni", null).AddComponent<Animation>();	// "Lak iz menija nestaje", "Lakovi meni idle"

		// Dnevne nagrade
		GameObject nagrade = Objekat("IN App Holder desni", null);
		nagrade.transform.localScale = Vector3.zero;
		klip = Klip();
		Skaliraj(klip, "", 0, 1);
		Dogadjaj(klip, trajanjeUI, "EndEvent");
		Dodaj(nagrade, klip, "In app desni");
		klip = Klip();
		Skaliraj(klip, "", 1, 0);
		Dodaj(nagrade, klip, "in app desni odlazi");
		nagrade.AddComponent<DailyRewards>();
		Dugme("day1", nagrade.transform).AddComponent<Animation>();	// "Day<n> dugme"
	}

	// Kartica albuma: LoadItem sa slicicom, datumom i komandama Load/Delete
	static void KarticaLoad(string ime, Transform red) {
		GameObject kartica = Dugme(ime, red);
		Objekat("ThumbLoad", kartica.transform).AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Shader Forge/Thumb loading"));
		Tekst("New Text", kartica.transform);
		Dugme("Delete", kartica.transform);
		GameObject komande = Objekat("Textura Dugmici_18", kartica.transform);
		Tekst("Load?", komande.transform);
		Tekst("Delete?", komande.transform).GetComponent<MeshRenderer>().enabled = false;
		Dugme("Textura Dugmici_11", komande.transform);
		Dugme("Textura Dugmici_12", komande.transform);

		// "Selektovana slika load": bez krivih i dogadjaja (nepoznat klip je prazan klip od 1 s)
		AnimationClip klip = Klip();
		Ukljuci(klip, "Textura Dugmici_18/Load?", typeof(MeshRenderer), true, false);
		Ukljuci(klip, "Textura Dugmici_18/Delete?", typeof(MeshRenderer), false, true);
		Dodaj(kartica, klip, "slika load delete");
		kartica.AddComponent<LoadItem>();
	}

	// isti spisak kao LanguageManager.dicDugmeJezik ("Izabrana zastava1".."19"; pravi se tek u njegovom Awake)
	static readonly string[] kodoviJezika = { "_tr", "_ru", "_el", "_ko", "_ms", "_pt", "_zh", "_de", "_fr", "_jp", "_usa", "_pl", "_se", "_rs", "_es", "_ita", "_ar", "_eng", "_id" };

	// ---- pomocne funkcije (koristi ih i IntroScena) ----

	internal static GameObject Objekat(string ime, Transform roditelj) {
		GameObject objekat = new GameObject(ime);
		if (roditelj != null) objekat.transform.parent = roditelj;
		return objekat;
	}

	// Dugme koje igrac tapne: BoxCollider na sloju 0 (UI)
	internal static GameObject Dugme(string ime, Transform roditelj) {
		GameObject dugme = Objekat(ime, roditelj);
		dugme.AddComponent<BoxCollider>();
		return dugme;
	}

	internal static GameObject Tekst(string ime, Transform roditelj) {
		GameObject tekst = Objekat(ime, roditelj);
		tekst.AddComponent<TextMesh>();
		if (tekst.GetComponent<MeshRenderer>() == null) tekst.AddComponent<MeshRenderer>();
		return tekst;
	}

	static Font Font(string ime) {
		Font font = new Font(ime);
		font.material = new Material(Shader.Find("GUI/Text Shader"));
		font.material.name = ime;
		return font;
	}

	static Sprite Slika(string ime) {
		Texture2D tekstura = new Texture2D(4, 4);
		tekstura.name = ime;
		Sprite slika = Sprite.Create(tekstura, new Rect(0, 0, 4, 4), new Vector2(0.5f, 0.5f));
		slika.name = ime;
		return slika;
	}

	// duzina klipa = poslednji kljuc ili dogadjaj (bez njih 1 s)
	internal static AnimationClip Klip() {
		AnimationClip klip = new AnimationClip();
		klip.legacy = true;
		return klip;
	}

	internal static void Dodaj(GameObject objekat, AnimationClip klip, string ime) {
		Animation animacija = objekat.GetComponent<Animation>();
		if (animacija == null) animacija = objekat.AddComponent<Animation>();
		klip.name = ime;
		animacija.AddClip(klip, ime);
	}

	internal static void Dogadjaj(AnimationClip klip, float vreme, string funkcija) {
		klip.AddEvent(new AnimationEvent { time = vreme, functionName = funkcija });
	}

	// m_Enabled komponente: naPocetku do pred kraj, pa naKraju; odmah = naKraju vec odmah posle pocetka
	internal static void Ukljuci(AnimationClip klip, string putanja, System.Type tip, bool naPocetku, bool naKraju, bool odmah = false, float duzina = trajanjeUI) {
		float a = naPocetku ? 1 : 0, b = naKraju ? 1 : 0;
		Keyframe sredina = odmah ? new Keyframe(0.02f, b) : new Keyframe(duzina - 0.02f, a);
		klip.SetCurve(putanja, tip, "m_Enabled", new AnimationCurve(new Keyframe(0, a), sredina, new Keyframe(duzina, b)));
	}

	internal static void Skaliraj(AnimationClip klip, string putanja, float od, float doVrednosti, float duzina = trajanjeUI) {
		foreach (string osa in new[] { "x", "y", "z" })
			klip.SetCurve(putanja, typeof(Transform), "localScale." + osa, AnimationCurve.Linear(0, od, duzina, doVrednosti));
	}
}
