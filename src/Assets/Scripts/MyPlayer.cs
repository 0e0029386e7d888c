using UnityEngine;

// Igrac na ovom uredjaju: novcici i spisak kupljenih stvari (bez prijave na server)
public static class MyPlayer
{
	// Lokalni igrac; njegovo ime ("local") je deo kljuca kupljenih stvari u PlayerPrefs (Parser)
	public class User
	{
		public int coins;

		public override string ToString()
		{
			return "local";
		}
	}

	public static User myUser = new User();

	// Kupljeni id-evi razdvojeni sa '#', "clear" kada nista nije kupljeno
	public static string myDataUpdateParseList = "clear";

	// Ucitava igraca, oznacava kupljene stvari kao besplatne i prikazuje novcice
	public static void SetPlayer()
	{
		myUser.coins = PlayerPrefs.GetInt("Coins", 0);
		myDataUpdateParseList = PlayerPrefs.GetString("MyDataUpdateParseList", "clear");

		Parser.SetFreeItems();

		ShowMoney();
	}

	public static bool isEnoughMoney(int price)
	{
		return PlayerPrefs.GetInt("Coins", 0) >= price;
	}

	public static void SpentMoney(int price)
	{
		SetCoins(PlayerPrefs.GetInt("Coins", 0) - price);
	}

	public static void AddMoney(int amount)
	{
		SetCoins(PlayerPrefs.GetInt("Coins", 0) + amount);
	}

	// Pamti spisak kupljenih stvari
	public static void SetMyDataUpdateParse()
	{
		PlayerPrefs.SetString("MyDataUpdateParseList", myDataUpdateParseList);
		PlayerPrefs.Save();
	}

	static void SetCoins(int coins)
	{
		myUser.coins = coins;
		PlayerPrefs.SetInt("Coins", coins);
		PlayerPrefs.Save();

		ShowMoney();
	}

	// Novcici na tekstu "Money/New Text", gde ga ima
	static void ShowMoney()
	{
		GameObject tekst = GameObject.Find("Money/New Text");
		if(tekst != null)
		{
			tekst.GetComponent<TextMesh>().text = myUser.coins.ToString();
		}
	}
}
