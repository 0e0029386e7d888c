/*
 * Checks the menu scene from outside. Each test except the last runs the game process through Igra
 * and reads show lines, prefs lines and the files written under the data folder. Tests that run
 * one Igra twice check what PlayerPrefs and saves keep between runs; Upisi edits the stored
 * PlayerPrefs file between runs to set an earlier day. Some tests insert a prefs command for a
 * Razmak key only as a marker, then split the output at "Razmak=" to separate what was shown
 * before from what was shown after. AlertCloseSkrivaPoruku runs in this process and sends the
 * alert message itself.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;
using Xunit;
using static Igra;

// The menu scene's jobs: the game run as a player runs it (Igra); closing the alert runs in this process (only the phone shows the alert).
public class MeniTests
{
	/// <summary>
	/// The first card of album row 1, where a third design appears.
	/// </summary>
	const string Kartica = "Load Album/LOAD_red_1/KARTICA LOAD 0";

	/// <summary>
	/// Quotes the name, so a name with spaces stays one argument.
	/// </summary>
	static string Show(string ime) => "show \"" + ime + "\"";

	// Sets one saved PlayerPrefs value between two runs (file format: stubs/UnityEngine/PlayerPrefs.cs).
	static void Upisi(Igra igra, string tip, string kljuc, string vrednost)
	{
		string fajl = igra.Fajl("PlayerPrefs.txt");
		// Each line is type, key and value separated by tabs. Any line for the same key is dropped
		// before the new one is appended, so the key ends up stored once. Every line must have at
		// least two fields.
		var redovi = File.ReadAllLines(fajl).Where(l => l.Split('\t')[1] != kljuc).ToList();
		redovi.Add(tip + "\t" + kljuc + "\t" + vrednost);
		File.WriteAllLines(fajl, redovi);
	}

	[Fact]
	public void PrviStartPisePocetneDizajneIMeni()
	{
		var igra = new Igra();
		// A first start writes designs 0 and 1 and sets SaveIndex to 2, the number the next save
		// takes. It also sets the menu labels and daily reward level 1.
		string izlaz = igra.Pokreni("wait 3", "prefs SaveIndex", Show("MENI prvi/Dugme New/New Text"), Show("MENI prvi/Dugme Load/New Text"),
			Show("MENI prvi/Dugme Rate/New Text"), Show("MENI prvi/Dugme inventori/New Text"), Show("MENI prvi/Dugme Sound/New Text"),
			Show("IN App Holder desni"), "prefs DailyRewadsLevel");

		var sacuvani = XElement.Load(igra.Fajl("Save/XML/SavedItems.xml")).Elements("saveItem").Select(e => (string)e.Attribute("indexName"));
		Assert.Equal(new[] { "0", "1" }, sacuvani);
		Assert.True(Directory.Exists(igra.Fajl("Save/Textures")));
		Assert.Contains("SaveIndex=2", izlaz);
		Assert.Contains("text=\"NEW\"", Red(izlaz, "MENI prvi/Dugme New/New Text"));
		Assert.Contains("text=\"LOAD\"", Red(izlaz, "MENI prvi/Dugme Load/New Text"));
		Assert.Contains("text=\"RATE\"", Red(izlaz, "MENI prvi/Dugme Rate/New Text"));
		Assert.Contains("text=\"SETTINGS\"", Red(izlaz, "MENI prvi/Dugme inventori/New Text"));
		Assert.Contains("text=\"SOUND ON\"", Red(izlaz, "MENI prvi/Dugme Sound/New Text"));
		Assert.Contains("scale=(1.00, 1.00, 1.00)", Red(izlaz, "IN App Holder desni"));
		Assert.Contains("DailyRewadsLevel=1", izlaz);
	}

	[Fact]
	public void DnevnaNagradaPrviPaSledeciDan()
	{
		var igra = new Igra();
		string prvi = igra.Pokreni("wait 3", "click day1", "prefs Coins", "click day1", "prefs Coins");
		// day1 is tapped twice on the same day and both prefs lines read 30. Splitting on
		// "Coins=30\n" gives three parts, so the second tap added nothing.
		Assert.Equal(2, prvi.Split("Coins=30\n").Length - 1);

		// Storing yesterday in round-trip form makes the next start count a new day: level 2, and
		// day1 takes coins from 30 to 90.
		Upisi(igra, "string", "DailyRewardsDate", DateTime.Now.AddDays(-1).ToString("o"));
		string izlaz = igra.Pokreni("wait 3", "prefs DailyRewadsLevel", "click day1", "prefs Coins");
		Assert.Contains("DailyRewadsLevel=2", izlaz);
		Assert.Contains("Coins=90", izlaz);
	}

	[Fact]
	public void ZvukSeGasiPamtiIPali()
	{
		var igra = new Igra();
		string izlaz = igra.Pokreni("wait 3", "click \"Dugme inventori\"", "click \"Dugme Sound\"", Show("MENI prvi/Dugme Sound/New Text"), "prefs SoundOn");
		Assert.Contains("text=\"SOUND OFF\"", Red(izlaz, "MENI prvi/Dugme Sound/New Text"));
		Assert.Contains("SoundOn=0", izlaz);

		izlaz = igra.Pokreni("wait 3", Show("MENI prvi/Dugme Sound/New Text"), "click \"Dugme inventori\"", "prefs SoundOn",
			"click \"Dugme Sound\"", Show("MENI prvi/Dugme Sound/New Text"));
		// The output is split at the SoundOn=0 line. Before it, the label already reads SOUND OFF
		// from the saved value, and no "Sound: " line was printed. After turning sound back on,
		// the label reads SOUND ON and the tap plays its click.
		string[] delovi = izlaz.Split("SoundOn=0");
		Assert.Contains("text=\"SOUND OFF\"", Red(delovi[0], "MENI prvi/Dugme Sound/New Text"));
		Assert.DoesNotContain("Sound: ", delovi[0]);
		Assert.Contains("text=\"SOUND ON\"", Red(delovi[1], "MENI prvi/Dugme Sound/New Text"));
		Assert.Contains("Sound: click", delovi[1]);
	}

	[Fact]
	public void NemackiJezikIzZastavePamtiSe()
	{
		// The expected German texts are read from the shipped language file, so the test follows
		// its wording.
		var de = XElement.Load(Path.Combine(AppContext.BaseDirectory, "Resources/XML/Language/Language_de.xml"));
		var igra = new Igra();
		string izlaz = igra.Pokreni("wait 3", "click \"Dugme inventori\"", "click \"Izabrana zastava\"", "wait 2", "click \"Izabrana zastava8\"",
			"prefs choosenLanguage", Show("MENI prvi/Dugme Load/New Text"));
		Assert.Contains("choosenLanguage=_de", izlaz);
		Assert.Contains("text=\"" + (string)de.Element("load") + "\"", Red(izlaz, "MENI prvi/Dugme Load/New Text"));

		// A new run keeps the language: the labels and the flag sprite come back in German.
		izlaz = igra.Pokreni("wait 3", Show("MENI prvi/Dugme New/New Text"), Show("MENI prvi/Dugme Sound/New Text"), Show("Izabrana zastava"));
		Assert.Contains("text=\"" + (string)de.Element("newText") + "\"", Red(izlaz, "MENI prvi/Dugme New/New Text"));
		Assert.Contains("text=\"" + (string)de.Element("soundOn") + "\"", Red(izlaz, "MENI prvi/Dugme Sound/New Text"));
		Assert.Contains("sprite=zastava_de", Red(izlaz, "Izabrana zastava"));
	}

	[Fact]
	public void PodesavanjaOtvaraIZatvara()
	{
		string izlaz = new Igra().Pokreni("wait 3", "click \"Dugme inventori\"", Show("MENI prvi/Dugme inventori/New Text"), Show("MENI prvi/Dugme Sound"),
			"prefs Razmak", "click \"Dugme inventori\"", Show("MENI prvi/Dugme inventori/New Text"), Show("MENI prvi/Dugme Sound"));
		// The Razmak line separates settings opened (BACK, sound button at full scale) from
		// settings closed again (SETTINGS, sound button at scale 0).
		string[] delovi = izlaz.Split("Razmak=");
		Assert.Contains("text=\"BACK\"", Red(delovi[0], "MENI prvi/Dugme inventori/New Text"));
		Assert.Contains("scale=(1.00, 1.00, 1.00)", Red(delovi[0], "MENI prvi/Dugme Sound"));
		Assert.Contains("text=\"SETTINGS\"", Red(delovi[1], "MENI prvi/Dugme inventori/New Text"));
		Assert.Contains("scale=(0.00, 0.00, 0.00)", Red(delovi[1], "MENI prvi/Dugme Sound"));
	}

	[Fact]
	public void OcenaOtvaraGooglePlay()
	{
		string izlaz = new Igra().Pokreni("wait 3", "click \"Dugme Rate\"");
		Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.examplestudio.nails3d", izlaz);
	}

	[Fact]
	public void AlbumPokazujeDizajneSkrolujeIVracaSe()
	{
		string red = "Load Album/LOAD_red_0";
		string izlaz = new Igra().Pokreni("wait 3", "click \"Dugme Load\"", "wait 2", Show(red + "/KARTICA LOAD 0/New Text"), Show(red + "/KARTICA LOAD 1/New Text"),
			Show(red + "/KARTICA LOAD 0/ThumbLoad"), Show("BackToMain"), Show(red), "prefs Razmak1",
			"drag \"" + red + "/KARTICA LOAD 0\" 0.5 0.2 0.5 0.9", "wait 2", Show(red), "click BackToMain", Show("Main Camera"), "prefs Razmak2",
			"click \"Dugme Load\"", "wait 2", "key escape", Show("Main Camera"), Show("BackToMain"));
		// The markers split the output in three parts. They are: the album as opened; after
		// scrolling and BackToMain; and after reopening and escape.
		string[] delovi = izlaz.Split(new[] { "Razmak1=", "Razmak2=" }, StringSplitOptions.None);
		Assert.Contains("text=\"0. 01/01/2000\"", Red(delovi[0], red + "/KARTICA LOAD 0/New Text"));
		Assert.Contains("text=\"1. 01/01/2000\"", Red(delovi[0], red + "/KARTICA LOAD 1/New Text"));
		Assert.Contains("tex _node_2=", Red(delovi[0], red + "/KARTICA LOAD 0/ThumbLoad"));
		Assert.Contains("scale=(1.00, 1.00, 1.00)", Red(delovi[0], "BackToMain"));
		// The start of the row's line, up to " scale=", must change after the drag from 0.2 to
		// 0.9, which shows that the row moved.
		Assert.NotEqual(Red(delovi[0], red).Split(" scale=")[0], Red(delovi[1], red).Split(" scale=")[0]);
		Assert.Contains("pos=(0.00, 0.00, 0.00)", Red(delovi[1], "Main Camera"));
		Assert.Contains("pos=(0.00, 0.00, 0.00)", Red(delovi[2], "Main Camera"));
		Assert.Contains("scale=(0.00, 0.00, 0.00)", Red(delovi[2], "BackToMain"));
	}

	[Fact]
	public void UcitavaSacuvaniDizajn()
	{
		// Tapping card 0 and then Textura Dugmici_11 opens design 0 in the painting scene.
		string izlaz = new Igra().Pokreni("wait 3", "click \"Dugme Load\"", "wait 2", "click \"KARTICA LOAD 0\"", "click \"Textura Dugmici_11\"", "wait 5",
			Show("femaleHand"), Show("1ThumbEdgeNAIL_OBJ/holderNew/New3"), Show("5PinkyEdgeNAIL_OBJ/holderNew/New3"), Show("1ThumbEdgeNAIL_OBJ/holderNew/New1"),
			Show("1ThumbEdgeNAIL_OBJ"), Show("2IndexEdgeNAIL_OBJ/Stiker"), Show("3MiddleEdgeNAIL_OBJ/Cirkon"), Show("RingInstanca_2/RingWithStone"));
		// design 0 (Resources/XML/SakaSave0.xml): skin 1, shape New3, a sticker on nail 2, a rhinestone on nail 3, a ring on nail 4
		Assert.Contains("color=RGBA(0.655, 0.643, 0.631, 1.000)", Red(izlaz, "femaleHand"));
		Assert.Contains("active=true", Red(izlaz, "1ThumbEdgeNAIL_OBJ/holderNew/New3"));
		Assert.Contains("active=true", Red(izlaz, "5PinkyEdgeNAIL_OBJ/holderNew/New3"));
		Assert.Contains("active=false", Red(izlaz, "1ThumbEdgeNAIL_OBJ/holderNew/New1"));
		// The regex needs the painted count to start with 1 to 9, so the thumb's texture must have
		// at least one painted pixel.
		Assert.Matches(@"tex _MainTex=\d+x\d+ painted=[1-9]", Red(izlaz, "1ThumbEdgeNAIL_OBJ"));
		Assert.Contains("active=true", Red(izlaz, "2IndexEdgeNAIL_OBJ/Stiker"));
		Assert.Contains("active=true", Red(izlaz, "3MiddleEdgeNAIL_OBJ/Cirkon"));
		Assert.Contains("renderer=on", Red(izlaz, "RingInstanca_2/RingWithStone"));
	}

	[Fact]
	public void BriseSacuvaniDizajnPosleOdustajanja()
	{
		var igra = new Igra();
		igra.Pokreni("wait 3");
		// design 2 as the painting scene saves it (SakaBase.SaveDesign, NokatBase.SaveTexture)
		string slika = Path.Combine(AppContext.BaseDirectory, "StreamingAssets/Save/Screenshoot/thumbScreenShoot0.png");
		File.Copy(Path.Combine(AppContext.BaseDirectory, "Resources/XML/SakaSave0.xml"), igra.Fajl("Save/XML/SakaSave2.xml"));
		File.Copy(slika, igra.Fajl("thumbScreenShoot2.png"));
		// Five nails times two textures makes ten files for design 2.
		for (int i = 1; i <= 5; i++)
		{
			File.Copy(slika, igra.Fajl("Save/Textures/TexCrtanje" + i + "_2.png"));
			File.Copy(slika, igra.Fajl("Save/Textures/TexMaskaSljokice" + i + "_2.png"));
		}
		var sacuvani = XElement.Load(igra.Fajl("Save/XML/SavedItems.xml"));
		sacuvani.Add(new XElement("saveItem", new XAttribute("indexName", 2), new XAttribute("userName", "save_2"), new XAttribute("date", "-")));
		sacuvani.Save(igra.Fajl("Save/XML/SavedItems.xml"));

		// The path prefix of the card's button group. There, _12 backs out of the delete question
		// and _11 confirms it.
		string komande = Kartica + "/Textura Dugmici_18/";
		string izlaz = igra.Pokreni("wait 3", "click \"Dugme Load\"", "wait 2", Show(Kartica + "/New Text"), "click \"" + Kartica + "\"",
			"click \"" + Kartica + "/Delete\"", "click \"" + komande + "Textura Dugmici_12\"", "prefs Razmak",
			"click \"" + Kartica + "/Delete\"", "click \"" + komande + "Textura Dugmici_11\"", "wait 1", Show(Kartica + "/New Text"));
		string[] delovi = izlaz.Split("Razmak=");
		// Before the marker, nothing was deleted. After the confirmation, the card no longer reads
		// 2. All ten textures, the design file and its thumbnail are gone, and the list holds only
		// 0 and 1.
		Assert.Contains("text=\"2. 01/01/2000\"", Red(delovi[0], Kartica + "/New Text"));
		Assert.DoesNotContain("Delete file", delovi[0]);
		Assert.DoesNotContain("text=\"2. ", Red(delovi[1], Kartica + "/New Text"));
		Assert.Empty(Directory.GetFiles(igra.Fajl("Save/Textures")));
		Assert.False(File.Exists(igra.Fajl("Save/XML/SakaSave2.xml")));
		Assert.False(File.Exists(igra.Fajl("thumbScreenShoot2.png")));
		var ostali = XElement.Load(igra.Fajl("Save/XML/SavedItems.xml")).Elements("saveItem").Select(e => (string)e.Attribute("indexName"));
		Assert.Equal(new[] { "0", "1" }, ostali);
	}

	[Fact]
	public void NazadUMenijuTraziIzlaznuReklamu()
	{
		string izlaz = new Igra().Pokreni("wait 3", "key escape");
		// Escape in the menu asks the phone for exit interstitial 4, and the game then logs that
		// it is unavailable.
		Assert.Contains("phone: ShowExitInterstitial(\"4\")", izlaz);
		Assert.Contains("Interstitial sa ID-jem: 4 nije dostupan", izlaz);
	}

	[Fact]
	public void AlertCloseSkrivaPoruku()
	{
		UIgri.Pokreni();
		Host.Wait(3);
		// VideoRewardStatus is sent directly with "NotReady#6", the report for reward video 6.
		// This brings PopupAlert to y 1.252, and AlertClose then moves it to 19.1, compared to
		// three decimals.
		GameObject.Find("ZenvirixCMS").SendMessage("VideoRewardStatus", "NotReady#6");
		Transform alert = GameObject.Find("PopupAlert").transform;
		Assert.Equal(1.252f, alert.localPosition.y, 3);
		Host.Click("AlertClose");
		Assert.Equal(19.1f, alert.localPosition.y, 3);
	}
}
