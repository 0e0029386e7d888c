using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The game in this process, for the calls that come from the phone side and for the rules under the jobs:
// fresh persistentDataPath and gallery folders, the host forgotten, then the game's own start.
public static class UIgri
{
	/// <summary>
	/// Each call gives new temporary data and gallery folders and returns the data folder.
	/// </summary>
	public static string Pokreni()
	{
		string podaci = Directory.CreateTempSubdirectory("nails-data").FullName;
		System.Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", podaci);
		System.Environment.SetEnvironmentVariable("GALLERY_PATH", Directory.CreateTempSubdirectory("nails-gallery").FullName + "/");
		Host.Reset();
		// the game's statics as a fresh app start has them
		Parser.ClearAll();
		Parser.saveItemPressed = null;
		ModeManager.mode = "LAKOVI";
		Farbanje.isInFarbanjeMode = true;
		Interfejs.copyActiveState = -1;
		ShopKarticeManager.pressedShopItem = null;
		Program.Start();
		return podaci;
	}
}
