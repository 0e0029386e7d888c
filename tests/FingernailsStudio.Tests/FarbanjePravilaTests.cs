/*
 * Drives the painting scene inside the test process through Host calls, then reads game state
 * directly: PlayerPrefs, the Parser shop lists, the Farbanje component and the paint texture of
 * hand object 2. Most tests start from DoFarbanja, which brings a new design to the painting step
 * zoomed on nail 2. The restart test instead starts the game itself and later calls Host.Reset and
 * Program.Start to begin it again in the same process. Lak, Potez and Piksel are the shared steps:
 * pick a polish in the shop, drag one horizontal stroke over nail 2, then read one pixel back.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules under the painting jobs: shop prices and buying, Farbanje's stroke, undo and pattern.
public class FarbanjePravilaTests
{
	/// <summary>
	/// Its rgb is the colour expected in a stroke, in the bottle's material and as the factor in
	/// the pattern test.
	/// </summary>
	static readonly Color32 lak4 = new Color32(50, 205, 50, 255);	// Shop.xml: lak4, free, second row first thumb

	// The game in this process at the painting step, zoomed to nail 2.
	static void DoFarbanja() => FarbanjeTests.UKoraku(2);

	/// <summary>
	/// Opens the shop with OPI and taps one item. predmet is row and item, so "1/Predmet za
	/// kupovinu1" becomes "Holder kupovina red_1/Predmet za kupovinu1". Buying takes a second tap
	/// on the same item, as the price test does.
	/// </summary>
	static void Lak(string predmet)
	{
		Host.Click("OPI");
		Host.Wait(1);
		Host.Click("Holder kupovina red_" + predmet);
		Host.Wait(2);
	}

	/// <summary>
	/// Drags from 20% to 80% of the width of nail 2's New1 at height v, the same v that Piksel
	/// later reads to find the stroke.
	/// </summary>
	static void Potez(float v) => Host.Drag("2IndexEdgeNAIL_OBJ/holderNew/New1", 0.2f, v, 0.8f, v);

	/// <summary>
	/// Scales u and v by 512 to index the paint texture of hand object 2, so (0.5, 0.5) reads pixel
	/// (256, 256). The scale assumes a 512-pixel texture.
	/// </summary>
	static Color32 Piksel(float u, float v) =>
		Parser.getSakaObject(2).GetComponent<NokatBase>().GetTexCrtanje().GetPixel((int)(u * 512), (int)(v * 512));

	/// <summary>
	/// Works through each shop category by reflection. In each entry it takes the first field whose
	/// name starts with "id" and, on a match, returns the "price" field. A bought item reads 0
	/// here. An id that no category has throws ArgumentException carrying that id.
	/// </summary>
	static int Cena(string id)
	{
		foreach (string kategorija in new[] { "LAKOVI", "CIRKONI", "STICKERS", "PATERNS", "JEWELS" })
			foreach (object o in Parser.GetCategoryShop(kategorija))
				if ((string)o.GetType().GetFields().First(f => f.Name.StartsWith("id")).GetValue(o) == id)
					return (int)o.GetType().GetField("price").GetValue(o);
		throw new System.ArgumentException(id);
	}

	[Fact]
	public void KupljenoJeBesplatnoPosleRestartaOstaloImaCenu()
	{
		UIgri.Pokreni();
		Host.Wait(2);
		PlayerPrefs.SetInt("Coins", 1000);
		foreach (string id in new[] { "lak5", "cirkon4", "stiker5", "patern6", "jewel4" })
			Assert.True(Parser.buyItem(id, Cena(id)), id);
		// Host.Reset followed by Program.Start begins the game again in this process, so the
		// prices below are read after a fresh start.
		Host.Reset();
		Program.Start();
		Host.Wait(2);
		// Every bought item reads price 0, while one unbought item from each category keeps its
		// price.
		Assert.Equal(new[] { 0, 0, 0, 0, 0 }, new[] { "lak5", "cirkon4", "stiker5", "patern6", "jewel4" }.Select(Cena));
		Assert.Equal(new[] { 30, 60, 30, 60, 60 }, new[] { "lak3", "cirkon5", "stiker4", "patern5", "jewel5" }.Select(Cena));
		// The prices paid add up to 270, which leaves 730 of the 1000 coins.
		Assert.Equal(1000 - 60 - 30 - 60 - 90 - 30, PlayerPrefs.GetInt("Coins"));
	}

	[Fact]
	public void PremaloNovcicaNistaNeKupujeTacnoDovoljnoKupuje()
	{
		DoFarbanja();
		Farbanje farbanje = GameObject.Find("Farbanje").GetComponent<Farbanje>();
		Color32 boja = farbanje.bojaAlfe;
		// 29 coins is one less than lak3's price of 30, which the check further down confirms.
		PlayerPrefs.SetInt("Coins", 29);
		Lak("0/Predmet za kupovinu3");
		// The second tap on the item is the one that tries to buy. With too few coins nothing
		// changes: not the coins, the lak3_local key, the price or the selected colour.
		Host.Click("Holder kupovina red_0/Predmet za kupovinu3");
		Host.Wait(2);
		Assert.Equal(29, PlayerPrefs.GetInt("Coins"));
		Assert.False(PlayerPrefs.HasKey("lak3_local"));
		Assert.Equal(30, Cena("lak3"));
		Assert.Equal(boja, farbanje.bojaAlfe);
		// One more coin makes exactly 30, so the same two taps now buy. Coins drop to 0, the price
		// reads 0 and the colour switches.
		MyPlayer.AddMoney(1);
		Lak("0/Predmet za kupovinu3");
		Host.Click("Holder kupovina red_0/Predmet za kupovinu3");
		Host.Wait(2);
		Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(0, Cena("lak3"));
		Assert.Equal(new Color32(30, 144, 255, 255), farbanje.bojaAlfe);
	}

	[Fact]
	public void PotezBojiBojomLakaSamoGdeJeVucen()
	{
		DoFarbanja();
		Lak("1/Predmet za kupovinu1");
		Potez(0.5f);
		Color32 p = Piksel(0.5f, 0.5f);
		// The expected alpha is copied from the pixel itself, so only the stroke's colour is fixed
		// here. The two checks after this one read points off the stroke: below it, and left of
		// where the drag starts.
		Assert.Equal(new Color32(lak4.r, lak4.g, lak4.b, p.a), p);
		Assert.True(p.a > 0);
		Assert.Equal(0, Piksel(0.5f, 0.9f).a);
		Assert.Equal(0, Piksel(0.05f, 0.5f).a);
		// The bottle in the holder takes the same colour through its material's _BaseColor.
		Color bocica = GameObject.Find("Lak holder/ChinaGlazeLak").GetComponent<Renderer>().sharedMaterial.GetColor("_BaseColor");
		Assert.Equal(lak4, (Color32)bocica);
	}

	// Undo keeps five pictures (maxUndo): the current one and the four before it.
	[Fact]
	public void PosleSestPotezaUndoVracaCetiriPoteza()
	{
		DoFarbanja();
		float[] redovi = { 0.1f, 0.25f, 0.4f, 0.55f, 0.7f, 0.85f };
		foreach (float v in redovi)
			Potez(v);
		Assert.All(redovi, v => Assert.True(Piksel(0.5f, v).a > 0));
		// Six strokes leave only four steps back, which ends at the state after stroke two. The
		// last two undos change nothing, so the rows at 0.1 and 0.25 stay painted.
		for (int i = 0; i < 6; i++)
			Host.Click("Undo");
		Assert.True(Piksel(0.5f, redovi[0]).a > 0 && Piksel(0.5f, redovi[1]).a > 0, "the two oldest strokes stay");
		// new byte[4] is four zeros: the four newest rows are bare again.
		Assert.Equal(new byte[4], redovi.Skip(2).Select(v => Piksel(0.5f, v).a).ToArray());
	}

	// Choosing another nail lets the copy of the last nail's picture go.
	[Fact]
	public void DrugiNokatOslobadjaStaruKopiju()
	{
		DoFarbanja();
		Farbanje farbanje = GameObject.Find("Farbanje").GetComponent<Farbanje>();
		// stara holds the reference from before the change of nail, so the assertion is about that
		// texture itself, not about the field.
		Texture2D stara = farbanje.teksturaFarbeOld;
		Host.Click("Hand");
		Host.Wait(1);
		Host.Click("RingFinger1_R");
		Host.Wait(1);
		Assert.True(stara == null);
		Assert.True(farbanje.teksturaFarbeOld != null);
	}

	[Fact]
	public void PaternJeObojenBojomLaka()
	{
		DoFarbanja();
		Lak("1/Predmet za kupovinu1");
		Host.Click("Polica za kupovinu nova_5");
		Host.Wait(1);
		Host.Click("Place");
		Host.Wait(1);
		PaternItem patern = GameObject.Find("Polica za kupovinu nova_5").GetComponent<Patern>().dataItem;
		// The pattern's cell in the Paterni atlas is 256 pixels wide, at texOffsetX and
		// texOffsetY. Sampling 64 pixels into the cell and reading pixel 128 of the 512-pixel nail
		// both land a quarter of the way across.
		Color uzorak = ((Texture2D)Resources.Load("Texture/Paterni")).GetPixel(patern.texOffsetX * 256 + 64, patern.texOffsetY * 256 + 64);
		// Each pattern channel is multiplied by the polish channel, and the pattern's alpha is
		// kept. For example, a pattern red of 1.0 times lak4's red of 50 gives 50. Colour channels
		// may differ by one from rounding.
		Color32 ocekivano = new Color(uzorak.r * lak4.r / 255f, uzorak.g * lak4.g / 255f, uzorak.b * lak4.b / 255f, uzorak.a);
		Color32 p = Piksel(0.25f, 0.25f);
		Assert.InRange(p.r, ocekivano.r - 1, ocekivano.r + 1);
		Assert.InRange(p.g, ocekivano.g - 1, ocekivano.g + 1);
		Assert.InRange(p.b, ocekivano.b - 1, ocekivano.b + 1);
		Assert.Equal(ocekivano.a, p.a);
	}
}
