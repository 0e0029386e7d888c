/*
 * Plays the painting scene through the game's command language. Most tests build a command list
 * with Korak, run it in a fresh game process with Igra.Pokreni, and use Redovi to pick out the
 * lines that show printed. OkretanjeRuke and PozaIPozadina use UKoraku instead: the same commands
 * go to the game inside this process through Host, so those tests can inspect components directly.
 * Painted pulls a nail's painted-pixel count from its show line, and that count is how strokes,
 * brushes, undo, reset, copy and patterns are compared. Tests that run one Igra twice check what
 * survives a restart of the game.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Igra;

// The painting scene's jobs, run as a player runs them.
public class FarbanjeTests
{
	/// <summary>
	/// On a bare nail with the starting brush, this stroke paints 13162 pixels, the figure that
	/// several tests compare against.
	/// </summary>
	const string Nokat2 = "drag \"2IndexEdgeNAIL_OBJ/holderNew/New1\" 0.2 0.5 0.8 0.5";

	// A new design, then `korak` times Next (0 skin, 1 shape, 2 painting zoomed to nail 2, 3 poses/photo), then the commands.
	static string[] Korak(int korak, params string[] komande)
	{
		// Each run starts from the menu: it waits for the menu, taps Dugme New for a new design,
		// then waits again.
		var sve = new System.Collections.Generic.List<string> { "wait 2", "click \"Dugme New\"", "wait 3" };
		for (int i = 0; i < korak; i++)
			sve.AddRange(new[] { "click Next", i == 2 ? "wait 3" : "wait 1" });
		sve.AddRange(komande);
		return sve.ToArray();
	}

	// The same in this process (UIgri).
	internal static void UKoraku(int korak, params string[] komande)
	{
		// UIgri.Pokreni starts the game in this process. Each command then goes through
		// Host.Command rather than through standard input.
		UIgri.Pokreni();
		foreach (string k in Korak(korak, komande))
			Host.Command(k);
	}

	/// <summary>
	/// Takes the text after "_MainTex=", then the number after "painted=" up to the next space.
	/// Example: "tex _MainTex=512x512 painted=13162 …" gives 13162. A line without those parts
	/// throws, so the name shown must be a nail.
	/// </summary>
	static int Painted(string linija) => int.Parse(linija.Split("_MainTex=")[1].Split("painted=")[1].Split(' ')[0]);

	[Fact]
	public void NoviDizajn()
	{
		// Checks the state right after Dugme New: the hand's default colour, nail 4 with New1 on
		// and New2 off, the sticker and ring shop items present, and Next active.
		string izlaz = new Igra().Pokreni(Korak(0, "show femaleHand", "show 4RingEdgeNAIL_OBJ/holderNew/New1",
			"show 4RingEdgeNAIL_OBJ/holderNew/New2", "show StikerInterface_0", "show RingInterface_0/RingWithStone", "show Next"));
		Assert.Contains("color=RGBA(0.749, 0.749, 0.749, 1.000)", Redovi(izlaz, "femaleHand")[0]);
		Assert.Contains("active=true", Redovi(izlaz, "4RingEdgeNAIL_OBJ/holderNew/New1")[0]);
		Assert.Contains("active=false", Redovi(izlaz, "4RingEdgeNAIL_OBJ/holderNew/New2")[0]);
		Assert.Contains("'Stikeri'", Redovi(izlaz, "StikerInterface_0")[0]);
		Assert.Contains("renderer=on", Redovi(izlaz, "RingInterface_0/RingWithStone")[0]);
		Assert.Contains("active=true", Redovi(izlaz, "Next")[0]);
	}

	[Fact]
	public void CarobnjakNapredINazadDoMenija()
	{
		// Starting from poses: Previous goes back to painting, Hand leaves the zoom, and three
		// more Previous steps go through shape and skin out to the menu, where Dugme New is active
		// again.
		string izlaz = new Igra().Pokreni(Korak(3, "show \"Kamera holder\"", "click Previous", "wait 2", "click Hand", "wait 1",
			"click Previous", "wait 2", "click Previous", "wait 2", "click Previous", "wait 3", "show \"Dugme New\""));
		Assert.Contains("pos=(-3.98, 0.77, -15.80)", Redovi(izlaz, "Kamera holder")[0]);
		Assert.Contains("active=true", Redovi(izlaz, "Dugme New")[0]);
	}

	[Fact]
	public void BojaKoze()
	{
		string izlaz = new Igra().Pokreni(Korak(0, "click BojaKoze_2", "show femaleHand"));
		Assert.Contains("color=RGBA(0.698, 0.675, 0.569, 1.000)", Redovi(izlaz, "femaleHand")[0]);
	}

	[Fact]
	public void OblikNoktaIPitanjeKadImaStikera()
	{
		// Shape New3 shows on the pinky and turns the thumb's New1 off. After a sticker is placed
		// on nail 2 and the test returns to the shape step, a new shape first asks a question.
		// ShapeChangeClose keeps the old shape and the sticker. ShapeChangeOK applies New5 and
		// removes the sticker.
		string izlaz = new Igra().Pokreni(Korak(1, "click NoktiShape_New3", "show 5PinkyEdgeNAIL_OBJ/holderNew/New3",
			"show 1ThumbEdgeNAIL_OBJ/holderNew/New1", "click Next", "wait 1", "click \"Tekst stikeri\"", "wait 1", "click StikerInterface_0", "wait 1",
			"click Place", "wait 1", "click Hand", "wait 1", "click Previous", "wait 2",
			"click NoktiShape_New5", "show 5PinkyEdgeNAIL_OBJ/holderNew/New5", "click ShapeChangeClose", "show 2IndexEdgeNAIL_OBJ/Stiker",
			"click NoktiShape_New5", "click ShapeChangeOK", "show 5PinkyEdgeNAIL_OBJ/holderNew/New5", "show 2IndexEdgeNAIL_OBJ/Stiker"));
		Assert.Contains("active=true", Redovi(izlaz, "5PinkyEdgeNAIL_OBJ/holderNew/New3")[0]);
		Assert.Contains("active=false", Redovi(izlaz, "1ThumbEdgeNAIL_OBJ/holderNew/New1")[0]);
		string[] new5 = Redovi(izlaz, "5PinkyEdgeNAIL_OBJ/holderNew/New5"), stiker = Redovi(izlaz, "2IndexEdgeNAIL_OBJ/Stiker");
		Assert.Contains("active=false", new5[0]);
		Assert.Contains("active=true", stiker[0]);
		Assert.Contains("active=true", new5[1]);
		Assert.Contains("not found", stiker[1]);
	}

	[Fact]
	public void ZumNaNokat4()
	{
		// While zoomed on nail 4, the stroke over nail 2 paints nothing there, and the stroke over
		// nail 4 paints the usual 13162.
		string izlaz = new Igra().Pokreni(Korak(2, "click Hand", "wait 1", "click RingFinger1_R", "wait 1",
			Nokat2, "drag \"4RingEdgeNAIL_OBJ/holderNew/New1\" 0.2 0.5 0.8 0.5", "show 4RingEdgeNAIL_OBJ", "show 2IndexEdgeNAIL_OBJ"));
		Assert.Equal(13162, Painted(Redovi(izlaz, "4RingEdgeNAIL_OBJ")[0]));
		Assert.Equal(0, Painted(Redovi(izlaz, "2IndexEdgeNAIL_OBJ")[0]));
	}

	[Fact]
	public void CetkiceUndoResetResetAll()
	{
		const string n = "show 2IndexEdgeNAIL_OBJ";
		string izlaz = new Igra().Pokreni(Korak(2, Nokat2, n, "click Undo", n, "click Cetkice_1", Nokat2, n, "click Undo",
			"click Cetkice_4", Nokat2, n, "click Reset", "click Reset", "wait 1.5", n, "click Hand", "wait 1", "click MiddleFinger1_R", "wait 1",
			"drag \"3MiddleEdgeNAIL_OBJ/holderNew/New1\" 0.2 0.5 0.8 0.5", "show 3MiddleEdgeNAIL_OBJ", "click Hand", "wait 1", "click ResetAll", "click ResetAll", "wait 1.5", "show 3MiddleEdgeNAIL_OBJ"));
		// p holds nail 2's five shows in order. They are: one stroke; after Undo; a brush 1 stroke
		// on a bare nail (between 1 and one less than the first); a brush 4 stroke (more than the
		// first); and after the double Reset.
		int[] p = Redovi(izlaz, "2IndexEdgeNAIL_OBJ").Select(Painted).ToArray();
		Assert.Equal(13162, p[0]);
		Assert.Equal(0, p[1]);
		Assert.InRange(p[2], 1, p[0] - 1);
		Assert.True(p[3] > p[0]);
		Assert.Equal(0, p[4]);
		// The brush stays chosen when the nail changes. The same stroke on bare nail 3 paints
		// exactly what brush 4 painted on nail 2, and ResetAll clears it.
		int[] n3 = Redovi(izlaz, "3MiddleEdgeNAIL_OBJ").Select(Painted).ToArray();
		Assert.Equal(p[3], n3[0]);
		Assert.Equal(0, n3[1]);
		// a second tap while the reset waits starts it again: one interstitial per reset
		Assert.Equal(2, izlaz.Split('\n').Count(l => l == "phone: ShowInterstitial(\"2\")"));
	}

	[Fact]
	public void KupovinaLakaOstajePosleRestarta()
	{
		const string lak3 = "\"Holder kupovina red_0/Predmet za kupovinu3\"", cena = "show \"Holder kupovina red_0/Predmet za kupovinu3/BUY holder/Cena\"";
		var igra = new Igra();
		// This run collects day1's reward first, so there are coins to spend. The first tap on
		// lak3 leaves 30 coins, and the second tap spends all of them.
		string izlaz = igra.Pokreni(new[] { "wait 3", "click day1" }.Concat(Korak(2, "click OPI", "wait 1", cena, "click " + lak3, "prefs Coins", "click " + lak3, "wait 1", "prefs Coins", "show Money/\"New Text\"")).ToArray());
		Assert.Contains("text=\"30\"", Redovi(izlaz, "Holder kupovina red_0/Predmet za kupovinu3/BUY holder/Cena")[0]);
		Assert.Contains("Coins=30\n", izlaz);
		Assert.Contains("Coins=0\n", izlaz);
		Assert.Contains("text=\"0\"", Redovi(izlaz, "Money/New Text")[0]);
		// A second run on the same data folder shows the bought item's price label empty, and
		// coins still at 0.
		izlaz = igra.Pokreni(Korak(2, "click OPI", "wait 1", cena, "prefs Coins"));
		Assert.Contains("text=\"\"", Redovi(izlaz, "Holder kupovina red_0/Predmet za kupovinu3/BUY holder/Cena")[0]);
		Assert.Contains("Coins=0\n", izlaz);
	}

	[Fact]
	public void PaternNaNokat()
	{
		string izlaz = new Igra().Pokreni(Korak(2, Nokat2, "click \"Polica za kupovinu nova_5\"", "wait 1", "click Place", "wait 1", "show 2IndexEdgeNAIL_OBJ",
			"click Undo", "show 2IndexEdgeNAIL_OBJ",
			"click \"Polica za kupovinu nova_5\"", "wait 1", "click Change", "wait 1", "show \"Ceo SHOP\"", "show \"Holder kupovina red_1/Predmet za kupovinu1/BUY holder/Cena\""));
		// A placed pattern covers the whole 512 by 512 texture, 262144 pixels. Undo goes back to
		// the single stroke underneath.
		Assert.Equal(512 * 512, Painted(Redovi(izlaz, "2IndexEdgeNAIL_OBJ")[0]));
		Assert.Equal(13162, Painted(Redovi(izlaz, "2IndexEdgeNAIL_OBJ")[1]));
		// Tapping the placed pattern and then Change opens the shop, raised to y 10.50, where row
		// 1 item 1 costs 30.
		Assert.Contains("pos=(-161.00, 10.50, 8.00)", Redovi(izlaz, "Ceo SHOP")[0]);
		Assert.Contains("text=\"30\"", Redovi(izlaz, "Holder kupovina red_1/Predmet za kupovinu1/BUY holder/Cena")[0]);
	}

	[Fact]
	public void Cirkon()
	{
		string izlaz = new Igra().Pokreni(Korak(2, "click \"Tekst cirkoni\"", "wait 1", "show 2IndexEdgeNAIL_OBJ/Cirkon", "click Rhinestone_1", "wait 1", "click Place", "wait 1",
			"show 2IndexEdgeNAIL_OBJ/Cirkon", "click Rhinestone_1", "wait 1", "click Change", "wait 1", "show \"Ceo SHOP\"", "show \"Holder kupovina red_1/Predmet za kupovinu1/BUY holder/Cena\""));
		string[] cirkon = Redovi(izlaz, "2IndexEdgeNAIL_OBJ/Cirkon");
		// Nail 2 has no Cirkon child until a rhinestone is placed, and after placing, the child is
		// active.
		Assert.Contains("not found", cirkon[0]);
		Assert.Contains("active=true", cirkon[1]);
		Assert.Contains("pos=(-161.00, 10.50, 8.00)", Redovi(izlaz, "Ceo SHOP")[0]);
		Assert.Contains("text=\"30\"", Redovi(izlaz, "Holder kupovina red_1/Predmet za kupovinu1/BUY holder/Cena")[0]);
	}

	[Fact]
	public void StikerZumKopijaBrisanje()
	{
		const string s = "show 2IndexEdgeNAIL_OBJ/Stiker";
		string izlaz = new Igra().Pokreni(Korak(2, "click \"Tekst stikeri\"", "wait 1", "click StikerInterface_0", "wait 1", "click Place", "wait 1",
			"click 2IndexEdgeNAIL_OBJ/Stiker", "show StikerComandHolder", "drag StikerZoom 0.5 0.5 0.7 0.5", s,
			"click StikerCopy", "click StikerRemove", s, "click 2IndexEdgeNAIL_OBJ/Stiker", "click StikerRemove", s));
		// Tapping the placed sticker moves StikerComandHolder away from its parked x of -500. The
		// StikerZoom drag from 0.5 to 0.7 scales the sticker to 1.6.
		Assert.DoesNotContain("pos=(-500.00", Redovi(izlaz, "StikerComandHolder")[0]);
		string[] stiker = Redovi(izlaz, "2IndexEdgeNAIL_OBJ/Stiker");
		Assert.Contains("scale=(1.60, 1.60, 1.60)", stiker[0]);
		// Copy followed by Remove leaves one sticker. Tapping it and removing again leaves none.
		Assert.Contains("'Stikeri'", stiker[1]);
		Assert.Contains("not found", stiker[2]);
	}

	[Fact]
	public void PrstenNaPrstIBrisanje()
	{
		string izlaz = new Igra().Pokreni(Korak(2, "click \"Tekst nakit\"", "wait 1", "click RingInterface_0", "wait 1", "click Place", "wait 1",
			"click \"Dugme da bira prst_2\"", "wait 1", "show RingInstanca_2/RingWithStone", "click RingInstanca_2", "click JewelRemove", "show RingInstanca_2/RingWithStone"));
		// Dugme da bira prst_2 puts the chosen ring on finger 2 as RingInstanca_2. JewelRemove
		// turns its renderer off without removing the object, so show still finds it.
		string[] prsten = Redovi(izlaz, "RingInstanca_2/RingWithStone");
		Assert.Contains("renderer=on", prsten[0]);
		Assert.Contains("renderer=off", prsten[1]);
	}

	[Fact]
	public void KopijaNokta1NaNokat3()
	{
		string izlaz = new Igra().Pokreni(Korak(2, "click Hand", "wait 1", "click ThumbFinger1_R", "wait 1", "drag \"1ThumbEdgeNAIL_OBJ/holderNew/New1\" 0.2 0.5 0.8 0.5",
			"click Hand", "wait 1", "show 3MiddleEdgeNAIL_OBJ", "click Copy", "wait 1", "click \"Copy dugme_1\"", "click \"Copy dugme_3\"", "show 3MiddleEdgeNAIL_OBJ"));
		// Copy dugme_1 then Copy dugme_3 copies the painted thumb to the middle nail, which goes
		// from 0 to 13162.
		int[] p = Redovi(izlaz, "3MiddleEdgeNAIL_OBJ").Select(Painted).ToArray();
		Assert.Equal(0, p[0]);
		Assert.Equal(13162, p[1]);
	}

	[Fact]
	public void OkretanjeRuke()
	{
		UKoraku(0);
		Transform saka = GameObject.Find("femaleHandNUL").transform;
		float pre = saka.eulerAngles.y;
		Host.Drag("femaleHand", 0.3f, 0.5f, 0.7f, 0.5f);
		// DeltaAngle counts the wrap at 360, so a turn from 358 to 4 counts as 6 degrees.
		Assert.True(Mathf.Abs(Mathf.DeltaAngle(pre, saka.eulerAngles.y)) > 5f, "y " + pre + " -> " + saka.eulerAngles.y);
	}

	[Fact]
	public void PozaIPozadina()
	{
		UKoraku(3, "click POZE", "wait 1", "click Poza3", "click POZADINE", "wait 1", "click pozadina2");
		// Poza3 sets the Animator's flagPoza to 3, and pozadina2 gives WorldSphere's material its
		// texture and colour.
		Assert.Equal(3, GameObject.Find("HandLoRezNailsHiRezLinked06 1").GetComponent<Animator>().GetInteger("flagPoza"));
		Material pozadina = GameObject.Find("WorldSphere").GetComponent<Renderer>().sharedMaterial;
		Assert.Equal("back_Svetalca", pozadina.GetTexture("_node_2").name);
		Assert.Equal((Color32)new Color(38f / 255f, 4f / 255f, 19f / 255f), (Color32)pozadina.GetColor("_node_41"));
	}

	[Fact]
	public void SlikaUGaleriju()
	{
		var igra = new Igra();
		igra.Pokreni(Korak(3, "click PHOTO", "wait 1"));
		// The photo lands in 3D Nails under persistentDataPath. A copy with the same file name
		// goes into the gallery folder that Igra passes in through GALLERY_PATH.
		string[] slike = Directory.GetFiles(igra.Fajl("3D Nails"), "*.png");
		Assert.Single(slike);
		Assert.True(File.Exists(igra.galerija + "3D Nails/" + Path.GetFileName(slike[0])));
	}

	[Fact]
	public void Deljenje()
	{
		string izlaz = new Igra().Pokreni(Korak(3, "click share3", "type \"My nails\"", "show \"TextEditor/New Text\""));
		// The typed text comes back with a trailing space, both on the label and in the
		// ShareToFacebook call.
		Assert.Contains("text=\"My nails \"", Redovi(izlaz, "TextEditor/New Text")[0]);
		Assert.Contains("phone: ShareToFacebook(", izlaz);
		Assert.Contains("\"My nails \")", izlaz);
	}

	[Fact]
	public void NemaVidea()
	{
		string izlaz = new Igra().Pokreni(Korak(0, "click Money", "click \"Watch video\"", "show \"PopupAlert/New Text\"", "show PopupAlert",
			"wait 2", "click \"Watch video\"", "wait 1.5", "show PopupAlert"));
		// Watch video asks the phone for reward video 6. With none available, the alert text is
		// set and PopupAlert is shown, once right away and again 1.5 seconds after the second tap.
		Assert.Contains("phone: ShowVideoReward(\"6\")", izlaz);
		Assert.Contains("text=\"No Video Available!\"", Redovi(izlaz, "PopupAlert/New Text")[0]);
		Assert.Contains("pos=(-165.88, 2.47, -7.21)", Redovi(izlaz, "PopupAlert")[0]);
		// the second alert keeps its own three seconds
		Assert.Contains("pos=(-165.88, 2.47, -7.21)", Redovi(izlaz, "PopupAlert")[1]);
	}

	[Fact]
	public void PreuzimanjeSledecegUrla()
	{
		var igra = new Igra();
		string izlaz = igra.Pokreni(Korak(0, "click Money", "click Download"));
		izlaz += igra.Pokreni(Korak(0, "click Money", "click Download", "prefs DownLoadInstall"));
		// Two runs on one data folder each tap Download. The first opens a store details page, the
		// second opens a different URL, and DownLoadInstall reads 1.
		string[] urlovi = izlaz.Split('\n').Where(l => l.StartsWith("OpenURL: ")).ToArray();
		Assert.Equal(2, urlovi.Length);
		Assert.Contains("details?id=", urlovi[0]);
		Assert.NotEqual(urlovi[0], urlovi[1]);
		Assert.Contains("DownLoadInstall=1", izlaz);
	}

	[Fact]
	public void PanelNovcica()
	{
		string izlaz = new Igra().Pokreni(Korak(0, "click Money", "show MaskaInAppInterface", "click MaskaInAppInterface", "show MaskaInAppInterface"));
		string[] maska = Redovi(izlaz, "MaskaInAppInterface");
		// Tapping MaskaInAppInterface itself closes the coin panel.
		Assert.Contains("active=true", maska[0]);
		Assert.Contains("active=false", maska[1]);
	}

	[Fact]
	public void ZavrsiISacuvaj()
	{
		var igra = new Igra();
		// From poses, Next opens the finish dialog. FinishSaveOK saves the design as number 2,
		// because a first start has already written designs 0 and 1.
		string izlaz = igra.Pokreni(Korak(3, "click Next", "wait 1", "click FinishSaveOK", "wait 3", "click \"Dugme Load\"", "wait 2",
			"show \"LOAD_red_1/KARTICA LOAD 0/New Text\""));
		Assert.True(File.Exists(igra.Fajl("Save/XML/SakaSave2.xml")));
		// Ten files end in _2: TexCrtanje and TexMaskaSljokice for each of five nails.
		Assert.Equal(10, Directory.GetFiles(igra.Fajl("Save/Textures"), "*_2.png").Length);
		Assert.True(File.Exists(igra.Fajl("thumbScreenShoot2.png")));
		Assert.Contains("indexName=\"2\"", File.ReadAllText(igra.Fajl("Save/XML/SavedItems.xml")));
		// Design 2 is the first card of album row 1, since row 0 holds designs 0 and 1.
		Assert.Contains("text=\"2. ", Redovi(izlaz, "LOAD_red_1/KARTICA LOAD 0/New Text")[0]);

		var bezCuvanja = new Igra();
		izlaz = bezCuvanja.Pokreni(Korak(3, "click Next", "wait 1", "click FinishSaveClose", "wait 3", "show \"Dugme New\""));
		// FinishSaveClose returns to the menu without writing SakaSave2.xml.
		Assert.False(File.Exists(bezCuvanja.Fajl("Save/XML/SakaSave2.xml")));
		Assert.Contains("active=true", Redovi(izlaz, "Dugme New")[0]);
	}

	[Fact]
	public void NazadZatvaraPanelProdavnicuZum()
	{
		string izlaz = new Igra().Pokreni(Korak(2, "click Money", "key escape", "show MaskaInAppInterface", "click OPI", "wait 1", "key escape", "wait 1",
			"show \"Ceo SHOP\"", "key escape", "wait 2", "show \"Kamera holder\"", "key escape", "wait 2", "key escape", "wait 2", "key escape", "wait 3", "show \"Dugme New\""));
		// Each escape undoes one thing. In order, they close the coin panel, close the shop (Ceo
		// SHOP back to y 0), leave the zoom on nail 2, and then step back through shape and skin
		// to the menu.
		Assert.Contains("active=false", Redovi(izlaz, "MaskaInAppInterface")[0]);
		Assert.Contains("pos=(-161.00, 0.00, 8.00)", Redovi(izlaz, "Ceo SHOP")[0]);
		Assert.Contains("pos=(-4.79, 0.00, -16.99)", Redovi(izlaz, "Kamera holder")[0]);
		Assert.Contains("active=true", Redovi(izlaz, "Dugme New")[0]);
	}
}
