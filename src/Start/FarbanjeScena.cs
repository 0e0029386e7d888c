// "FARBANJE scena": the objects, components, layers, inspector fields and clips the painting scene's scripts use.
using System.Collections.Generic;
using UnityEngine;

public static class FarbanjeScena
{
	/// <summary>
	/// Layers given to built objects: 0 for buttons (the mask 1 used by Stikerovanje's interface
	/// raycast), 9 for the shape masks under each holderNew, 11 for category texts, 12 for finger
	/// colliders, 15 for the hand and 16 for finger rings.
	/// </summary>
	const int UI = 0, NokatMaskaDisabled = 9, Kategorije = 11, Prsti = 12, Saka = 15, Prstenje = 16;
	/// <summary>
	/// D is the clip length in seconds: Klip puts end events at D, and the curves built here reach
	/// their final value at D.
	/// </summary>
	const float D = 0.5f;

	/// <summary>
	/// Eleven nail shape names. Each becomes a mesh under HolderNoktiMesh, a mask under every
	/// nail's holderNew and a NoktiShape_ button; the first six go on the left card and the rest on
	/// the right.
	/// </summary>
	static readonly string[] oblici = { "New1", "New2", "New3", "New4", "New5", "New6", "New7", "New8", "New9", "New10", "New11" };
	/// <summary>
	/// Each brand gets a holder under "All Polishes2" with &lt;brand&gt;Staklo and &lt;brand&gt;Lak
	/// mesh children, and the holder is left inactive.
	/// </summary>
	static readonly string[] brendovi = { "ChinaGlaze", "DeborahLippmann", "Essie", "MAC", "Maybeline", "OPI", "Rescue", "Rimmel", "Zoya" };

	/// <summary>
	/// Builds the painting scene in code: cameras, the hand with nails and rings, hidden mesh and
	/// template holders, left and right panels, shop, popups and in-app panels, and finally fills
	/// InterfejsAnimacije's fields. Scripts look several of these objects up by name ("Lak holder",
	/// "RingInstanca_", "StikerInstanca", "StikerComandHolder", "Money/New Text"), so those names
	/// and parent chains must stay as written.
	/// </summary>
	public static void Napravi()
	{
		GameObject interfejsKamera = Napravi("Interfejs kamera", null, -161f, 0f, -10f);
		Camera kameraInterfejsa = interfejsKamera.AddComponent<Camera>();
		// With orthographic size 5, the interface camera shows 10 world units vertically, centred
		// on x -161, the x around which the interface holders are placed.
		kameraInterfejsa.orthographic = true;
		kameraInterfejsa.orthographicSize = 5f;
		Interfejs interfejs = interfejsKamera.AddComponent<Interfejs>();
		interfejs.tackaPuna = Sprajt("Tacka puna");
		interfejs.tackaSuplja = Sprajt("Tacka suplja");
		InterfejsAnimacije animacije = interfejsKamera.AddComponent<InterfejsAnimacije>();

		GameObject kameraHolder = Napravi("Kamera holder", null, -4.798257f, 0f, -17.00039f);
		GameObject glavnaKamera = Napravi("Main Camera", kameraHolder.transform);
		Camera kamera = glavnaKamera.AddComponent<Camera>();
		kamera.fieldOfView = 27f;
		Napravi("Kamera pozadina", glavnaKamera.transform);
		// Both "Fake loading" objects start inactive.
		Napravi("Fake loading", glavnaKamera.transform).SetActive(false);
		AnimationSaka animacijaSake = glavnaKamera.AddComponent<AnimationSaka>();
		animacijaSake.smoothing = 4f;

		// ThumbCamera is placed at the same world point as Kamera holder, and Main Camera sits at
		// that holder's origin, so both cameras start from one spot.
		GameObject thumbKamera = Napravi("ThumbCamera", null, -4.798257f, 0f, -17.00039f);
		thumbKamera.AddComponent<Camera>();
		Napravi("Fake loading", thumbKamera.transform).SetActive(false);

		Animacija(Napravi("Directional light", null));
		// WorldSphere is at z 40, on the far side of the hand from the camera at z -17.
		Rend(Napravi("WorldSphere", null, 0f, 0f, 40f));

		// Mesh library holders are parked at y -500 and hold one named mesh per shape, bottle
		// part, cap, rhinestone and ring.
		Mreze();

		GameObject maskaScroll = Napravi("MaskaScroll", null, -161f, 0f, 5f);
		// Fully transparent colour, but the BoxCollider still catches raycasts. Farbanje and
		// Jewelovanje get this object as their maskaScroll.
		Rend(maskaScroll).material.color = new Color(0f, 0f, 0f, 0f);
		maskaScroll.AddComponent<BoxCollider>();

		GameObject farbanjeObjekat = Napravi("Farbanje", null);
		Farbanje farbanje = farbanjeObjekat.AddComponent<Farbanje>();
		farbanje.kamera = kamera;
		farbanje.maskaScroll = maskaScroll;
		// Blank painting surfaces are fully transparent: 512x512 for paint and 256x256 for the
		// glitter mask.
		farbanje.teksturaFarbe = Tekstura("Tekstura farbe", 512, 512, new Color32(0, 0, 0, 0));
		farbanje.teksturaFarbeMaskaSljokice = Tekstura("Maska sljokice", 256, 256, new Color32(0, 0, 0, 0));
		// "Tackice" from Resources is the stamp that FarbanjeManager's point brushes use at full,
		// half and quarter size.
		farbanje.teksturaCetkice = (Texture2D)Resources.Load("Texture/Tackice");
		farbanje.parametarskaCetkica = true;
		// Half size 20 matches FarbanjeManager's medium brush.
		farbanje.poludimenzija = 20;
		farbanje.intenzitetAlfe = 255;
		farbanje.bojaAlfe = new Color32(255, 255, 255, 255);
		farbanjeObjekat.AddComponent<FarbanjeManager>();
		farbanjeObjekat.AddComponent<Stikerovanje>();
		farbanjeObjekat.AddComponent<StikerManager>();
		Jewelovanje jewelovanje = farbanjeObjekat.AddComponent<Jewelovanje>();
		jewelovanje.kamera = kamera;
		jewelovanje.maskaScroll = maskaScroll;

		// Farbanje pravi slike noktiju u svom Start-u: pre SakaBase.Start, koji u njih ucitava dizajn
		List<Collider> prsti = Saka_(kamera);
		// AnimationSaka gets the five finger colliders in order from thumb to pinky.
		animacijaSake.fingers = prsti.ToArray();
		// Templates come after the hand. StikerManager copies "RhinestonesInstanca/Rhinestone" and
		// "StikerInstanca" from them for each new decoration.
		Sablone();

		GameObject levo = Napravi("Interfejs LEFT", null, -168f, 0f, 10f);
		GameObject cetkice = Napravi("Cetkice Holder", levo.transform);
		// Animacija takes name and clip pairs; here the brush holder gets one clip, "Odlaze
		// cetkice", with an EndEvent at D.
		Animacija(cetkice, "Odlaze cetkice", Klip(null, "EndEvent"));
		cetkice.AddComponent<AnimCetkiceOdlaze>();
		foreach (string ime in new[] { "Cetkice_1", "Cetkice_2", "Cetkice_3", "Cetkice_4", "Cetkice_14" })
			Dugme(ime, cetkice.transform);
		for (int i = 1; i <= 3; i++)
			Dugme("tackica " + i, cetkice.transform).GetComponent<SpriteRenderer>().sprite = interfejs.tackaSuplja;
		GameObject paterni = Napravi("Paterni holder", levo.transform);
		Animacija(paterni);
		foreach (string ime in new[] { "Polica za kupovinu nova_5", "drugaPolica za kupovinu nova_5" })
		{
			GameObject polica = Dugme(ime, paterni.transform);
			// FarbanjeManager.SetPatern finds a shelf by this name and reads dataItem from its
			// Patern.
			polica.AddComponent<Patern>();
			Rend(Napravi("Quad", polica.transform));
		}
		GameObject lakHolder = Napravi("Lak holder", levo.transform);
		Animacija(lakHolder);
		// Gives Lak holder the ChinaGlazeLak, ChinaGlazeStaklo and poklopac children that
		// FarbanjeManager.ChangeMeshBocica looks up.
		Bocica(lakHolder.transform);
		Dugme("OPI", levo.transform);
		GameObject cetkicaVisi = Napravi("Cetkica koju koristish", levo.transform);
		Animacija(cetkicaVisi);
		GameObject cirkoni = Paleta("Cirkoni holder", levo.transform);
		for (int i = 0; i < 3; i++)
		{
			// No sprite here, because these palette items show meshes.
			GameObject cirkon = Dugme("Rhinestone_" + i, cirkoni.transform, false);
			Mreza(cirkon, "Rhinestone");
			Rend(cirkon);
			cirkon.AddComponent<Cirkon>();
			Animacija(cirkon, "Gem se pojavljuje", Klip("StartEvent", null));
		}
		GameObject nakit = Paleta("Nakit holder", levo.transform);
		for (int i = 0; i < 3; i++)
		{
			GameObject prsten = Dugme("RingInterface_" + i, nakit.transform, false);
			Prsten(prsten.transform);
			prsten.AddComponent<Jewel>();
			Animacija(prsten, "Gem se pojavljuje", Klip("StartEvent", null));
		}
		GameObject stikeri = Paleta("Stikeri holder", levo.transform);
		for (int i = 0; i < 3; i++)
		{
			GameObject stiker = Dugme("StikerInterface_" + i, stikeri.transform, false);
			Mreza(stiker, "Stiker");
			Rend(stiker);
			stiker.AddComponent<Stiker>();
		}

		GameObject desno = Napravi("Interfejs RIGHT", null, -154f, 0f, 10f);
		GameObject desniKrece = Napravi("Interfejs Desni koj se krece", desno.transform);
		Animacija(desniKrece, "Interfejs desni se sklanja", Klip("StartEvent", "EndEvent"));
		desniKrece.AddComponent<AnimInterfejsRight>();
		GameObject kategorije = Napravi("KATEGORIJE", desniKrece.transform);
		// Each category clip passes its own name as the string parameter of its EndEvent.
		Animacija(kategorije, "Polisher kategorija", Klip("EndEvent", null, "Polisher kategorija"),
			"Cirkon kategorija", Klip("EndEvent", null, "Cirkon kategorija"),
			"jewels kategorija", Klip("EndEvent", null, "jewels kategorija"),
			"Sticker kategorija", Klip("EndEvent", null, "Sticker kategorija"));
		kategorije.AddComponent<ModeManager>();
		foreach (string ime in new[] { "Tekst lakovi", "Tekst cirkoni", "Tekst nakit", "Tekst stikeri" })
		{
			GameObject tekst = Dugme(ime, kategorije.transform, false);
			// Category texts move from button layer 0 to layer 11.
			tekst.layer = Kategorije;
			Tekst(tekst.transform);
		}

		GameObject komande = Napravi("Komande saka", interfejsKamera.transform, 0f, 0f, 10f);
		// Hand and HandRight get no text; Reset, Undo, Copy and ResetAll each get a "New Text"
		// child.
		GameObject hand = EditDugme("Hand", komande.transform, false);
		hand.AddComponent<AnimHand>();
		EditDugme("HandRight", komande.transform, false).AddComponent<AnimHand>();
		EditDugme("Reset", komande.transform, true).AddComponent<AnimReset>();
		EditDugme("Undo", komande.transform, true).AddComponent<AnimUndo>();
		GameObject copy = EditDugme("Copy", komande.transform, true);
		copy.AddComponent<AnimCopy>();
		EditDugme("ResetAll", komande.transform, true).AddComponent<AnimResetAll>();
		Dugme("Copy paste", komande.transform, false);

		GameObject copyHolder = Napravi("Copy holder", interfejsKamera.transform, 0f, 0f, 10f);
		Sprajt(Napravi("Textura Dugmici_38", copyHolder.transform), "Textura Dugmici_38");
		Sprajt(Napravi("Textura Dugmici_39", copyHolder.transform), "Textura Dugmici_39");
		GameObject copyDugmad = Napravi("Copy dugmad", copyHolder.transform);
		for (int i = 1; i <= 5; i++)
		{
			GameObject dugme = Dugme("Copy dugme_" + i, copyDugmad.transform);
			LineRenderer linija = dugme.AddComponent<LineRenderer>();
			linija.material = Materijal("Copy linija");
			// Each copy button's line renderer starts disabled.
			linija.enabled = false;
			Animacija(dugme);
			dugme.AddComponent<CopyDugme>();
		}

		GameObject kartLevo = Napravi("Interfejs kartice levo", null, -164f, 0f, 10f);
		GameObject bojaKoze = Kartica("Kartica boja koze", kartLevo.transform);
		bojaKoze.AddComponent<AnimBojaKoze>();
		for (int i = 0; i < 4; i++)
			Dugme("BojaKoze_" + i, bojaKoze.transform);
		GameObject oblikLevi = Kartica("Kartica oblik nokta levo", kartLevo.transform);
		oblikLevi.AddComponent<AnimOblikNoktaLevi>();
		GameObject kartDesno = Napravi("Interfejs kartice desno", null, -158f, 0f, 10f);
		GameObject oblikDesni = Kartica("Kartica oblik nokta desno", kartDesno.transform);
		oblikDesni.AddComponent<AnimOblikNoktaDesni>();
		// Example: i 0 to 5 (New1 to New6) go to the left card; New7 to New11 go to the right.
		for (int i = 0; i < oblici.Length; i++)
			Dugme("NoktiShape_" + oblici[i], (i < 6 ? oblikLevi : oblikDesni).transform);

		GameObject navigacija = Napravi("Navigacija", interfejsKamera.transform, 0f, 0f, 10f);
		GameObject next = Dugme("Next", navigacija.transform);
		GameObject previous = Dugme("Previous", navigacija.transform);
		// A second pair of buttons reuses the names "Next" and "Previous". This pair has text and
		// is wired as nextMain and previousMain.
		GameObject nextMain = Dugme("Next", navigacija.transform);
		Tekst(nextMain.transform);
		GameObject previousMain = Dugme("Previous", navigacija.transform);
		Tekst(previousMain.transform);

		GameObject cirkonInterfejs = Napravi("cirkon interfejs", null, -159.8138f, 6.897502f, 23.37244f);
		AnimationClip izlazi = Klip();
		// The curve path "Change" grows the child button's y scale from 0 to 1 over D.
		izlazi.SetCurve("Change", typeof(Transform), "localScale.y", AnimationCurve.Linear(0f, 0f, D, 1f));
		Animacija(cirkonInterfejs, "Cirkon interfejs izlazi", izlazi);
		GameObject change = Dugme("Change", cirkonInterfejs.transform, false);
		Tekst(change.transform);
		Tekst(Dugme("Place", cirkonInterfejs.transform, false).transform);

		GameObject popup = Napravi("Popup reset", null, -167.2771f, 20.136738f, 27.22375f);
		Animacija(popup);
		// The popup's text object is named "PopUpText" rather than "New Text".
		Tekst(popup.transform, "PopUpText");
		Dugme("FinishSaveOK", popup.transform, false);
		Dugme("FinishSaveClose", popup.transform, false);

		GameObject bljesak = Napravi("Bljesak Gem kupovina", null);
		bljesak.AddComponent<ParticleSystem>();
		Napravi("Bljesak iskre", bljesak.transform).AddComponent<ParticleSystem>();
		Animacija(Napravi("Kreditna kartica", null));

		GameObject loadingPaket = Napravi("Loading paket", null, -104f, 0f, 0f);
		Napravi("LOADING", loadingPaket.transform).AddComponent<Animator>();
		GameObject loadingOdvojen = Napravi("Loading odvojen", loadingPaket.transform);
		Animacija(loadingOdvojen, "Loading vrti dolazi", Klip(null, "EndEvent"));
		loadingOdvojen.AddComponent<AnimLoadingCircle>();

		// Price and bought sprites are parked at y -500.
		Sprajt(Napravi("Predmet za kupovinu Cena", null, 0f, -500f, 0f), "Predmet za kupovinu Cena");
		Sprajt(Napravi("Predmet za kupovinu Kupljen", null, 0f, -500f, 0f), "Predmet za kupovinu Kupljen");
		Shop(interfejsKamera);

		// Starts at (-500, -500), the same spot Stikerovanje uses when nothing is selected. Its
		// four buttons have no sprite, but they are on layer 0 with colliders, so Stikerovanje's
		// interface raycast can climb from them to this name.
		GameObject stikerKomande = Napravi("StikerComandHolder", null, -500f, -500f, 20f);
		foreach (string ime in new[] { "StikerZoom", "StikerRotation", "StikerCopy", "StikerRemove" })
			Dugme(ime, stikerKomande.transform, false);
		// The jewel command holder starts at (500, 500).
		GameObject jewelKomande = Napravi("JewelEditComandHolder", null, 500f, 500f, 0f);
		Dugme("JewelRemove", jewelKomande.transform, false);
		GameObject biraPrst = Napravi("HolderJewelComand", null, -563.341f, 0.9492151f, 0f);
		for (int i = 0; i < 4; i++)
		{
			GameObject dugme = Dugme("Dugme da bira prst_" + i, biraPrst.transform);
			Animacija(dugme, "Bira prst", Klip(null, "EndEvent"));
			dugme.AddComponent<AnimPrstenComand>();
		}

		GameObject textEditor = Dugme("TextEditor", null, false);
		// With a null parent the object is at the scene root, so this local position is also its
		// world position.
		textEditor.transform.localPosition = new Vector3(-161.1551f, 33.38693f, 5.699476f);
		Tekst(textEditor.transform);
		GameObject photoShare = Dugme("PHOTO MODE SHARE", null, false);
		photoShare.transform.localPosition = new Vector3(-166.6672f, 27.7056f, 8.738018f);
		// The share button's renderer starts off.
		Rend(photoShare).enabled = false;
		photoShare.AddComponent<Animator>();
		photoShare.AddComponent<AnimPhotoModeShare>();
		// The watermark sprite starts hidden.
		Sprajt(Napravi("WatherMark", null), "WatherMark").enabled = false;
		GameObject blic = Napravi("Blic", null);
		blic.AddComponent<Animator>();
		blic.AddComponent<Blic>();
		Napravi("Fortumo", null);

		GameObject photoMeni = Napravi("Photo meni", null, -161f, 0f, 10f);
		Animacija(photoMeni, "Izlazi photo dugme", Klip("StartEvent", "EndEvent"));
		photoMeni.AddComponent<AnimPhotoMeni>();
		foreach (string ime in new[] { "PHOTO", "share1", "share2", "share3" })
			Dugme(ime, photoMeni.transform);
		GameObject poze = Napravi("Poze i pozadine", null, -161f, 0f, 10f);
		Animacija(poze,
			"Poze izlaze", Klip("StartEventPoze", "EndEventPoze"),
			"Pozadine izlaze", Klip("StartEventPozadine", "EndEventPozadine"));
		poze.AddComponent<AnimPozePozadine>();
		Tekst(Dugme("POZE", poze.transform).transform);
		Tekst(Dugme("POZADINE", poze.transform).transform);
		for (int i = 1; i <= 4; i++)
		{
			Dugme("Poza" + i, poze.transform);
			Dugme("pozadina" + i, poze.transform);
		}

		InApp(interfejsKamera);
		// Money sits under the interface camera with a "New Text" child, giving the "Money/New
		// Text" path that MyPlayer.ShowMoney writes coins into.
		GameObject novac = Dugme("Money", interfejsKamera.transform);
		Tekst(novac.transform);

		// The fields are filled last, once every referenced object exists.
		animacije.bojaKoze = bojaKoze;
		animacije.oblikNoktaLevi = oblikLevi;
		animacije.oblikNoktaDesni = oblikDesni;
		animacije.interfaceRight = desniKrece;
		animacije.cetkiceHolder = cetkice;
		animacije.paterniHolder = paterni;
		animacije.lakHolder = lakHolder;
		animacije.cetkicaVisiHolder = cetkicaVisi;
		animacije.cirkoniHolder = cirkoni;
		animacije.jewelHolder = nakit;
		animacije.stickeHolder = stikeri;
		animacije.mainCamera = glavnaKamera;
		animacije.handComand = hand;
		animacije.copyComand = copy;
		animacije.changeComand = change;
		animacije.photoMeni = photoMeni;
		animacije.pozePozadine = poze;
		animacije.previous = previous;
		animacije.next = next;
		animacije.previousMain = previousMain;
		animacije.nextMain = nextMain;
	}

	/// <summary>
	/// Builds the animated hand with one finger, nail, set of shape masks and (apart from the
	/// thumb) ring per digit. It returns the five finger colliders from thumb to pinky.
	/// </summary>
	static List<Collider> Saka_(Camera kamera)
	{
		GameObject saka3D = Napravi("HandLoRezNailsHiRezLinked06 1", null);
		saka3D.AddComponent<Animator>();
		GameObject sakaNul = Napravi("femaleHandNUL", saka3D.transform);
		sakaNul.AddComponent<RotacijaRuke>().mainCamera = kamera;
		GameObject saka = Napravi("femaleHand", sakaNul.transform);
		saka.layer = Saka;
		Napravi("Quad", Napravi("Fokus saka", saka.transform).transform);
		Mreza(saka, "femaleHand");
		Rend(saka);
		saka.AddComponent<BoxCollider>();
		saka.AddComponent<SakaBase>();

		string[] imenaPrstiju = { "ThumbFinger1_R", "IndexFinger1_R", "MiddleFinger1_R", "RingFinger1_R", "PinkyFinger1_R" };
		string[] imenaNoktiju = { "1ThumbEdgeNAIL_OBJ", "2IndexEdgeNAIL_OBJ", "3MiddleEdgeNAIL_OBJ", "4RingEdgeNAIL_OBJ", "5PinkyEdgeNAIL_OBJ" };
		List<Collider> prsti = new List<Collider>();
		for (int i = 0; i < 5; i++)
		{
			// Fingers are 0.5 apart along x, from the thumb at -1 to the pinky at 1.
			GameObject prst = Napravi(imenaPrstiju[i], saka.transform, -1f + i * 0.5f, 1f, 0f);
			prst.layer = Prsti;
			prsti.Add(prst.AddComponent<BoxCollider>());
			GameObject nokat = Napravi(imenaNoktiju[i], prst.transform, 0f, 0.5f, 0f);
			// The MeshCollider is added before Mreza, so Mreza also gives it the new mesh as
			// sharedMesh.
			nokat.AddComponent<MeshCollider>();
			Mreza(nokat, "New1");
			Rend(nokat);
			nokat.AddComponent<NokatBase>();
			// holderNew is the nail's first child. That lets StikerManager's
			// GetChild(0).FindChild(shape) find the shape mask here, since decorations are added
			// later.
			GameObject holderNew = Napravi("holderNew", nokat.transform);
			foreach (string oblik in oblici)
			{
				GameObject maska = Napravi(oblik, holderNew.transform);
				maska.layer = NokatMaskaDisabled;
				maska.AddComponent<MeshCollider>();
				Mreza(maska, oblik);
				Rend(maska);
			}
			// The thumb (i 0) gets no ring. Fingers 1 to 4 get RingInstanca_0 to 3, which matches
			// NokatBase.GetPrsten's index minus 2.
			if (i > 0)
			{
				GameObject prsten = Napravi("RingInstanca_" + (i - 1), prst.transform);
				prsten.layer = Prstenje;
				prsten.AddComponent<BoxCollider>();
				Prsten(prsten.transform);
				prsten.AddComponent<Jewel>();
			}
		}
		return prsti;
	}

	static void Mreze()
	{
		GameObject oblikNoktiju = Napravi("HolderNoktiMesh", null, 0f, -500f, 0f);
		foreach (string oblik in oblici)
			Mreza(Napravi(oblik, oblikNoktiju.transform), oblik);

		GameObject lakovi = Napravi("All Polishes2", null, 0f, -500f, 0f);
		foreach (string brend in brendovi)
		{
			GameObject b = Napravi(brend, lakovi.transform);
			Mreza(Napravi(brend + "Staklo", b.transform), brend + "Staklo");
			Mreza(Napravi(brend + "Lak", b.transform), brend + "Lak");
			b.SetActive(false);
		}
		for (int i = 1; i <= 2; i++)
		{
			// The two Loreal holders name their children LStaklo and LLak, while the meshes carry
			// numbered names. Unlike the brand holders, these stay active.
			GameObject b = Napravi("LorealPolish_" + i, lakovi.transform);
			Mreza(Napravi("LStaklo", b.transform), "LorealPolish_" + i + "Staklo");
			Mreza(Napravi("LLak", b.transform), "LorealPolish_" + i + "Lak");
		}
		// Eleven caps, poklopac_1 to poklopac_11.
		for (int i = 1; i <= 11; i++)
			Mreza(Napravi("poklopac_" + i, lakovi.transform), "poklopac_" + i);

		GameObject cirkoni = Napravi("RhinestonesMesh", null, 0f, -500f, 0f);
		GameObject prstenje = Napravi("RingsMesh", null, 0f, -500f, 0f);
		for (int i = 1; i <= 3; i++)
		{
			Mreza(Napravi("Cirkon" + i, cirkoni.transform), "Cirkon" + i);
			Mreza(Napravi("Prsten" + i, prstenje.transform), "Prsten" + i);
		}
	}

	static void Sablone()
	{
		// The template holder is parked at y -500 like the mesh library.
		GameObject sablone = Napravi("Instance za kopiranje", null, 0f, -500f, 0f);
		Bocica(Napravi("LAK za instancu", sablone.transform).transform);
		GameObject cirkon = Napravi("RhinestonesInstanca", sablone.transform);
		Mreza(Napravi("Rhinestone", cirkon.transform), "Rhinestone");
		// The renderer goes on the Rhinestone child; the RhinestonesInstanca holder gets none.
		Rend(cirkon.transform.GetChild(0).gameObject);
		Prsten(Napravi("RingInstanca", sablone.transform).transform);
		Rend(Napravi("Quad", Napravi("PaternInstanca", sablone.transform).transform));
		GameObject stiker = Napravi("StikerInstanca", sablone.transform);
		Mreza(stiker, "Stiker");
		Rend(stiker);
		stiker.AddComponent<Stiker>();
	}

	static void Shop(GameObject interfejsKamera)
	{
		GameObject ceoShop = Napravi("Ceo SHOP", null, -161f, 0f, 8f);
		AnimationClip izlazi = Klip("StartEvent", "EndEvent");
		// An empty path animates the shop itself: local y rises from 0 to 10.5 over D.
		izlazi.SetCurve("", typeof(Transform), "localPosition.y", AnimationCurve.Linear(0f, 0f, D, 10.5f));
		Animacija(ceoShop, "SHOP izlazi", izlazi);
		ceoShop.AddComponent<AnimCeoShop>();
		GameObject polica = Napravi("Polica za kupovinu pozadina", ceoShop.transform);
		for (int red = 0; red < 5; red++)
		{
			// Five rows at y 2.5, 1.5, 0.5, -0.5 and -1.5, each with three items at x -2, 0 and 2.
			GameObject holder = Napravi("Holder kupovina red_" + red, polica.transform, 0f, 2.5f - red, 0f);
			Animacija(holder);
			for (int i = 1; i <= 3; i++)
			{
				GameObject predmet = Dugme("Predmet za kupovinu" + i, holder.transform);
				predmet.transform.localPosition = new Vector3(-2f + 2f * (i - 1), 0f, 0f);
				Animacija(Napravi("ItemHolder", predmet.transform));
				GameObject buy = Napravi("BUY holder", predmet.transform);
				Animacija(buy);
				Tekst(buy.transform, "Cena");
				Tekst(Napravi("BUY ?", buy.transform).transform);
				// Every shop item gets all five ShopItem components.
				predmet.AddComponent<ShopItemLak>();
				predmet.AddComponent<ShopItemCirkon>();
				predmet.AddComponent<ShopItemJewel>();
				predmet.AddComponent<ShopItemPatern>();
				predmet.AddComponent<ShopItemStiker>();
			}
			holder.AddComponent<ShopKartica>();
		}
		polica.AddComponent<ShopKarticeManager>().kamera = interfejsKamera;
	}

	static void InApp(GameObject interfejsKamera)
	{
		GameObject levi = Napravi("IN App Holder levi", interfejsKamera.transform, 0f, 0f, 10f);
		GameObject maska = Dugme("MaskaInAppInterface", levi.transform, false);
		Rend(maska);
		GameObject login = Dugme("Log in", levi.transform);
		Tekst(Napravi("Dugme", login.transform).transform);
		GameObject invite = Dugme("Invite", levi.transform);
		Tekst(Napravi("Dugme", invite.transform).transform);
		GameObject share = Dugme("Share", levi.transform);
		Tekst(Napravi("Dugme", share.transform).transform);
		Tekst(Napravi("Dugme", Dugme("Watch video", levi.transform).transform).transform);
		Tekst(Napravi("Dugme", Dugme("Download", levi.transform).transform).transform);
		// The mask is deactivated only after building; InAppLogic.ShowInAppHolder turns it on
		// again.
		maska.SetActive(false);
		InAppLogic logika = levi.AddComponent<InAppLogic>();
		logika.maska = maska;
		logika.login = login;
		logika.invate = invite;
		logika.share = share;

		GameObject desni = Napravi("IN App Holder desni", interfejsKamera.transform, 0f, 0f, 10f);
		// The right holder starts at zero scale. "In app desni" scales it from 0 to 1 over D and
		// calls EndEvent; "in app desni odlazi" scales it back to 0.
		desni.transform.localScale = Vector3.zero;
		AnimationClip dolazi = Klip(null, "EndEvent"), odlazi = Klip();
		MeniScena.Skaliraj(dolazi, "", 0, 1, D);
		MeniScena.Skaliraj(odlazi, "", 1, 0, D);
		Animacija(desni, "In app desni", dolazi, "in app desni odlazi", odlazi);
		desni.AddComponent<DailyRewards>();
		GameObject dan = Dugme("day1", desni.transform);
		Animacija(dan);
		// The DailyRewards text sits directly on the holder, not on the day button.
		Tekst(desni.transform, "DailyRewards");

		GameObject ios = Napravi("IN App Holder IOS", interfejsKamera.transform, 0f, 0f, 10f);
		for (int i = 1; i <= 3; i++)
			Tekst(Napravi("In app kartice_7", Dugme("Ios Inapp" + i, ios.transform).transform).transform);
	}

	static GameObject Paleta(string ime, Transform roditelj)
	{
		GameObject paleta = Napravi(ime, roditelj);
		// All three palettes share one clip, "Cirkoni odlaze", which ends with EndEvent.
		Animacija(paleta, "Cirkoni odlaze", Klip(null, "EndEvent"));
		paleta.AddComponent<AnimPaleteOdlaze>();
		return paleta;
	}

	static GameObject Kartica(string ime, Transform roditelj)
	{
		GameObject kartica = Napravi(ime, roditelj);
		Animacija(kartica, "Kartica nokti izlazi", Klip("StartEvent", "EndEvent"));
		return kartica;
	}

	static GameObject EditDugme(string ime, Transform roditelj, bool saTekstom)
	{
		GameObject dugme = Dugme(ime, roditelj);
		if (saTekstom)
			Tekst(dugme.transform);
		// The edit button's y scale grows from 0 to 1 over D, with StartEvent at 0 and EndEvent at
		// D.
		AnimationClip izlazi = Klip("StartEvent", "EndEvent");
		izlazi.SetCurve("", typeof(Transform), "localScale.y", AnimationCurve.Linear(0f, 0f, D, 1f));
		Animacija(dugme, "Edit izlazi", izlazi);
		return dugme;
	}

	static void Bocica(Transform roditelj)
	{
		foreach (string ime in new[] { "ChinaGlazeLak", "ChinaGlazeStaklo", "poklopac" })
		{
			GameObject deo = Napravi(ime, roditelj);
			Mreza(deo, ime);
			Rend(deo);
		}
	}

	static void Prsten(Transform roditelj)
	{
		foreach (string ime in new[] { "RingWithStone", "Rhinestone" })
		{
			GameObject deo = Napravi(ime, roditelj);
			Mreza(deo, ime);
			Rend(deo);
		}
	}

	static GameObject Napravi(string ime, Transform roditelj, float x = 0f, float y = 0f, float z = 0f)
	{
		// The position is local; with a null parent it is also the world position.
		GameObject go = MeniScena.Objekat(ime, roditelj);
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static GameObject Dugme(string ime, Transform roditelj, bool saSprajtom = true)
	{
		GameObject dugme = Napravi(ime, roditelj);
		// Buttons go on layer 0 with a BoxCollider so raycasts can hit them. Unless saSprajtom is
		// false, each also gets a sprite named after the button.
		dugme.layer = UI;
		if (saSprajtom)
			Sprajt(dugme, ime);
		dugme.AddComponent<BoxCollider>();
		return dugme;
	}

	static TextMesh Tekst(Transform roditelj, string ime = "New Text")
	{
		GameObject go = Napravi(ime, roditelj);
		Rend(go);
		TextMesh tekst = go.AddComponent<TextMesh>();
		// Text starts at size 0.01; TextMeshExtensions.AdjustFontSize may shrink it further in
		// steps of 0.9.
		tekst.characterSize = 0.01f;
		return tekst;
	}

	static MeshRenderer Rend(GameObject go)
	{
		MeshRenderer r = go.AddComponent<MeshRenderer>();
		// Each renderer gets its own new Standard material, named after its object.
		r.material = Materijal(go.name);
		return r;
	}

	static Material Materijal(string ime)
	{
		Material m = new Material(Shader.Find("Standard"));
		m.name = ime;
		return m;
	}

	static MeshFilter Mreza(GameObject go, string ime)
	{
		MeshFilter f = go.AddComponent<MeshFilter>();
		Mesh mesh = new Mesh();
		mesh.name = ime;
		f.mesh = mesh;
		// Only a collider already on the object gets the mesh, so a MeshCollider must be added
		// before this call.
		MeshCollider collider = go.GetComponent<MeshCollider>();
		if (collider != null)
			collider.sharedMesh = mesh;
		return f;
	}

	static Texture2D Tekstura(string ime, int w, int h, Color32 boja)
	{
		Texture2D t = new Texture2D(w, h, TextureFormat.RGBA32, false);
		// Every pixel gets the same colour, and Apply uploads the result.
		Color32[] pikseli = new Color32[w * h];
		for (int i = 0; i < pikseli.Length; i++)
			pikseli[i] = boja;
		t.SetPixels32(pikseli);
		t.Apply();
		t.name = ime;
		return t;
	}

	static Sprite Sprajt(string ime)
	{
		// A white 4x4 texture with its pivot at the centre; at the default 100 pixels per unit the
		// sprite is 0.04 units wide.
		Sprite s = Sprite.Create(Tekstura(ime, 4, 4, new Color32(255, 255, 255, 255)), new Rect(0f, 0f, 4f, 4f), new Vector2(0.5f, 0.5f));
		s.name = ime;
		return s;
	}

	static SpriteRenderer Sprajt(GameObject go, string ime)
	{
		SpriteRenderer r = go.AddComponent<SpriteRenderer>();
		r.sprite = Sprajt(ime);
		return r;
	}

	static AnimationClip Klip(string pocetak = null, string kraj = null, string parametar = null)
	{
		AnimationClip klip = MeniScena.Klip();
		if (pocetak != null)
			klip.AddEvent(new AnimationEvent { time = 0f, functionName = pocetak, stringParameter = parametar });
		if (kraj != null)
			klip.AddEvent(new AnimationEvent { time = D, functionName = kraj, stringParameter = parametar });
		return klip;
	}

	static Animation Animacija(GameObject go, params object[] klipovi)
	{
		Animation a = go.AddComponent<Animation>();
		// Arguments are read in name and clip pairs. Example: four arguments give two clips; no
		// arguments leave an empty Animation; a trailing odd argument is ignored.
		for (int i = 0; i + 1 < klipovi.Length; i += 2)
			a.AddClip((AnimationClip)klipovi[i + 1], (string)klipovi[i]);
		return a;
	}
}
