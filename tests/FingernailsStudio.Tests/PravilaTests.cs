/*
 * Checks the game's saving, album list, daily rewards and language loading by calling its own
 * classes directly in the test process. A hand-built design is saved to XML and read back under a
 * comma-decimal culture. The album list in SavedItems.xml is grown and shrunk through Parser, and
 * rewards are claimed through the DailyRewards component found after startup. Language files are
 * loaded through LanguageManager. Most tests begin with UIgri.Pokreni, and tests that change
 * shared statics such as Parser.saveIndex, CurrentCulture or chosenLanguage put them back in
 * finally blocks.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using ArabicSupport;
using UnityEngine;
using Xunit;

// The rules under the menu jobs, through the game's own classes in this process.
public class PravilaTests
{
	// ---- saved design (Parser.SaveXMLsakaDesign / ReadXMLsakaDesign) ----

	static SakaItem Dizajn()
	{
		// Each kind of item sits on a different nail, so the read-back can show which nail every
		// item returned to: a StikerItem on nail 0, a CirkonItem on nail 2 and a JewelItem on nail
		// 3.
		var saka = new SakaItem { bojaKozeIndex = 3, noktiShape = "New7" };
		// NokatItem is built with 1 through 5, which gives five nails at list indexes 0 to 4.
		for (int i = 1; i <= 5; i++)
			saka.listNokti.Add(new NokatItem(i));
		// Negative and fractional values such as -0.05 and 45.5 are chosen so that a
		// culture-dependent number format in the XML would show up as wrong values on read-back.
		saka.listNokti[0].listStikeri.Add(new StikerItem { materialTextura = "Stikeri", texOffsetX = 2, texOffsetY = 1, price = 10,
			localPosition = new Vector3(0.25f, -0.5f, -0.05f), localScale = new Vector3(1.5f, 1.5f, 1f), localRotation = new Vector3(0, 0, 45.5f) });
		saka.listNokti[2].listCirkoni.Add(new CirkonItem { mesh = "Cirkon2", price = 5, baseColor = new Color(1f, 0.2f, 0.4f, 1f),
			refractionColor = Color.white, localPosition = new Vector3(-0.1f, 0.3f, -0.05f), localScale = new Vector3(0.5f, 0.5f, 0.5f), localRotation = new Vector3(0, 0, 90) });
		var prsten = new JewelItem { mesh = "Prsten2", price = 20, materialDragulj0 = "Prsten_srebro", materialDragulj1 = "Dragulj_plavi", materialDragulj2 = "Dragulj_beli" };
		// The ring carries its own CirkonItem list, one level deeper than the nail's list, so
		// nested items must also survive the round trip.
		prsten.listCirkon.Add(new CirkonItem { mesh = "Cirkon3", baseColor = new Color(0.2f, 0.6f, 1f, 1f), refractionColor = Color.white });
		saka.listNokti[3].jewel = prsten;
		return saka;
	}

	/// <summary>
	/// Saves under the fixed slot 7 and reads SakaSave7.xml straight from disk, so the test also
	/// pins the file name the saver uses for that index.
	/// </summary>
	static SakaItem SacuvajIProcitaj(SakaItem saka)
	{
		string podaci = UIgri.Pokreni();
		// Creates Save/XML first so the save has a folder even if startup did not make one.
		Directory.CreateDirectory(Path.Combine(podaci, "Save/XML"));
		// The static saveIndex is kept here and restored in finally so other tests see the slot
		// the game chose.
		int indeks = Parser.saveIndex;
		try
		{
			Parser.saveIndex = 7;
			Parser.SaveXMLsakaDesign(saka);
			return Parser.ReadXMLsakaDesign(File.ReadAllText(Path.Combine(podaci, "Save/XML/SakaSave7.xml")));
		}
		finally { Parser.saveIndex = indeks; }
	}

	[Fact]
	public void Dizajn_SacuvanIProcitanJeIsti()
	{
		// on a phone whose numbers have a decimal comma
		var kultura = CultureInfo.CurrentCulture;
		// de-DE writes 0.25 as "0,25", so a saver and reader that disagree on culture would fail
		// the vector and color asserts below.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		SakaItem procitan;
		// The culture is restored before any assert runs, so a failure cannot leave de-DE set for
		// later tests.
		try { procitan = SacuvajIProcitaj(Dizajn()); }
		finally { CultureInfo.CurrentCulture = kultura; }

		Assert.Equal(3, procitan.bojaKozeIndex);
		Assert.Equal("New7", procitan.noktiShape);
		Assert.Equal(5, procitan.listNokti.Count);
		// Per-nail counts show that each item went back to its own nail, not just that the totals
		// match.
		Assert.Equal(new[] { 1, 0, 0, 0, 0 }, procitan.listNokti.Select(n => n.listStikeri.Count));
		Assert.Equal(new[] { 0, 0, 1, 0, 0 }, procitan.listNokti.Select(n => n.listCirkoni.Count));
		Assert.Equal(new[] { false, false, false, true, false }, procitan.listNokti.Select(n => n.jewel != null));

		StikerItem stiker = procitan.listNokti[0].listStikeri[0];
		Assert.Equal(("Stikeri", 2, 1, 10), (stiker.materialTextura, stiker.texOffsetX, stiker.texOffsetY, stiker.price));
		Assert.Equal(new Vector3(0.25f, -0.5f, -0.05f), stiker.localPosition);
		Assert.Equal(new Vector3(1.5f, 1.5f, 1f), stiker.localScale);
		Assert.Equal(new Vector3(0, 0, 45.5f), stiker.localRotation);

		CirkonItem cirkon = procitan.listNokti[2].listCirkoni[0];
		Assert.Equal(("Cirkon2", 5), (cirkon.mesh, cirkon.price));
		Assert.Equal(new Color(1f, 0.2f, 0.4f, 1f), cirkon.baseColor);
		Assert.Equal(new Vector3(-0.1f, 0.3f, -0.05f), cirkon.localPosition);
		Assert.Equal(new Vector3(0, 0, 90), cirkon.localRotation);

		JewelItem prsten = procitan.listNokti[3].jewel;
		Assert.Equal(("Prsten2", 20, "Prsten_srebro", "Dragulj_plavi", "Dragulj_beli"),
			(prsten.mesh, prsten.price, prsten.materialDragulj0, prsten.materialDragulj1, prsten.materialDragulj2));
		Assert.Equal("Cirkon3", prsten.listCirkon.Single().mesh);
		Assert.Equal(new Color(0.2f, 0.6f, 1f, 1f), prsten.listCirkon[0].baseColor);
		Assert.Equal(Color.white, prsten.listCirkon[0].refractionColor);
	}

	// ---- the album's list (SavedItems.xml) ----

	[Fact]
	public void SacuvaniDizajni_DodajIObrisi()
	{
		// Startup is expected to leave entries 0 and 1 in SavedItems.xml, the first dated in the
		// year 2000. The two SetSaveIndex and AddSaveItemXML pairs then append 2 and 3, dated
		// today.
		string podaci = UIgri.Pokreni();
		Host.Wait(3);
		string fajl = Path.Combine(podaci, "Save/XML/SavedItems.xml");
		Parser.SetSaveIndex();
		Parser.AddSaveItemXML();
		Parser.SetSaveIndex();
		Parser.AddSaveItemXML();

		// Reads the file from disk again, so the assert covers what was written rather than the
		// list in memory.
		Parser.ReadXMLsavedDesign(File.ReadAllText(fajl));
		Assert.Equal(new[] { 0, 1, 2, 3 }, Parser.listSaveItem.Select(s => s.indexName));
		Assert.Equal(2000, Parser.listSaveItem[0].date.Year);
		Assert.Equal(DateTime.Now.Date, Parser.listSaveItem[3].date.Date);

		// Deleting index 2 leaves a gap. The next SetSaveIndex is expected to give 4, one past the
		// highest remaining index, rather than reuse the freed 2.
		Parser.DeleteSaveItemXML(Parser.listSaveItem[2]);
		Parser.ReadXMLsavedDesign(File.ReadAllText(fajl));
		Assert.Equal(new[] { 0, 1, 3 }, Parser.listSaveItem.Select(s => s.indexName));
		Parser.SetSaveIndex();
		Assert.Equal(4, Parser.saveIndex);
	}

	// ---- daily rewards (DailyRewards.ShowDailyRewards(day the reward is due) + GetDailyRewards) ----

	static DailyRewards Nagrade()
	{
		UIgri.Pokreni();
		Host.Wait(3);	// a first start offers day 1
		// The component is looked up by the name "IN App Holder desni". If that name changes, Find
		// returns null and every reward test fails.
		return GameObject.Find("IN App Holder desni").GetComponent<DailyRewards>();
	}

	static int Uzmi(DailyRewards nagrade)
	{
		// The gain from one claim is the difference in the Coins pref before and after
		// GetDailyRewards.
		int pre = PlayerPrefs.GetInt("Coins");
		nagrade.GetDailyRewards();
		return PlayerPrefs.GetInt("Coins") - pre;
	}

	[Fact]
	public void DnevneNagrade_PetDanaZaRedomPaOpetPrvi()
	{
		DailyRewards nagrade = Nagrade();
		int[] dobijeno = new int[6];
		// Day 0 claims the offer from the first start. Days 1 to 5 first get today as the due day,
		// which counts as the next day in a row. The expected gains are 30, 60, 90 and 120, then
		// 300 on the fifth day, and 30 again on the sixth claim.
		for (int dan = 0; dan < 6; dan++)
		{
			if (dan > 0)
				nagrade.ShowDailyRewards(DateTime.Now.Date);
			dobijeno[dan] = Uzmi(nagrade);
		}
		Assert.Equal(new[] { 30, 60, 90, 120, 300, 30 }, dobijeno);
	}

	[Fact]
	public void DnevneNagrade_PropustenDanVracaNaPrvi()
	{
		DailyRewards nagrade = Nagrade();
		Uzmi(nagrade);
		nagrade.ShowDailyRewards(DateTime.Now.Date);
		Uzmi(nagrade);
		// Yesterday as the due day means a day was missed, so the claim is expected to be the
		// day-1 amount of 30 rather than day 3's 90.
		nagrade.ShowDailyRewards(DateTime.Now.Date.AddDays(-1));
		Assert.Equal(30, Uzmi(nagrade));
	}

	// The next day the player opens the game twice before tapping: still day 2, not day 3.
	[Fact]
	public void DnevneNagrade_PonovniStartIstogDanaNePreskaceDan()
	{
		UIgri.Pokreni();
		Host.Wait(3);
		Host.Click("day1");
		// Backdates the stored claim date to yesterday in round-trip "o" format, so the next start
		// sees a new day.
		PlayerPrefs.SetString("DailyRewardsDate", DateTime.Now.AddDays(-1).ToString("o"));
		for (int start = 0; start < 2; start++)
		{
			// Each Reset and Start pair stands for one cold app start on the same day. After two
			// of them, DailyRewadsLevel must still read 2.
			Host.Reset();
			Program.Start();
			Host.Wait(3);
		}
		Assert.Equal(2, PlayerPrefs.GetInt("DailyRewadsLevel"));
	}

	// ---- language files (LanguageManager.RefreshTexts) ----

	static XElement Fajl(string jezik) =>
		XElement.Parse(((TextAsset)Resources.Load("XML/Language/Language" + jezik)).ToString());

	[Fact]
	public void Jezik_NemackiFajlPaNepostojeciOstavljaPrethodni()
	{
		// The expected strings come from the same Resources file the game reads, not from copies
		// kept in the test.
		XElement de = Fajl("_de");
		try
		{
			LanguageManager.chosenLanguage = "_de";
			LanguageManager.RefreshTexts();
			Assert.Equal((string)de.Element("newText"), LanguageManager.newText);
			Assert.Equal((string)de.Element("settings"), LanguageManager.settings);
			// fortumo is expected to hold the file's last element, so an element added after it
			// would change this check.
			Assert.Equal((string)de.Elements().Last(), LanguageManager.fortumo);

			// An unknown code "_xx" is expected to leave the German texts loaded before it in
			// place.
			LanguageManager.chosenLanguage = "_xx";
			LanguageManager.RefreshTexts();
			Assert.Equal((string)de.Element("newText"), LanguageManager.newText);
		}
		finally
		{
			// Switches back to "_eng" so other tests see English texts.
			LanguageManager.chosenLanguage = "_eng";
			LanguageManager.RefreshTexts();
		}
	}

	[Fact]
	public void Jezik_ArapskiIdeKrozArabicFixer()
	{
		XElement ar = Fajl("_ar");
		try
		{
			LanguageManager.chosenLanguage = "_ar";
			LanguageManager.RefreshTexts();
			// Arabic text is expected to pass through ArabicFixer.Fix with both flags false. The
			// NotEqual check shows that Fix really changed the raw text, so this assert is not
			// trivially true.
			Assert.Equal(ArabicFixer.Fix((string)ar.Element("newText"), false, false), LanguageManager.newText);
			Assert.NotEqual((string)ar.Element("newText"), LanguageManager.newText);
		}
		finally
		{
			LanguageManager.chosenLanguage = "_eng";
			LanguageManager.RefreshTexts();
		}
	}

	[Fact]
	public void Jezik_SvakaZastavaImaPunFajl()
	{
		UIgri.Pokreni();
		Host.Wait(3);
		// The 19 flag buttons map to language codes, and every file must have exactly 44 top-level
		// elements, so a new text key has to be added to each file.
		Assert.Equal(19, LanguageManager.dicDugmeJezik.Count);
		foreach (string jezik in LanguageManager.dicDugmeJezik.Values)
			Assert.Equal(44, Fajl(jezik).Elements().Count());
	}
}
