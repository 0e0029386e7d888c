// Stand-in for the game's native share plug-in class Share (the phone's picture gallery): the gallery
// folder is the environment variable GALLERY_PATH (default <persistentDataPath>/DCIM/).
using System;
using System.IO;
using UnityEngine;

public partial class Share
{
	// The gallery folder, ending in '/', created if missing.
	public static string ReturnGalleryFolder()
	{
		string path = Environment.GetEnvironmentVariable("GALLERY_PATH");
		if (string.IsNullOrEmpty(path))
			path = Application.persistentDataPath + "/DCIM/";
		if (!path.EndsWith("/", StringComparison.Ordinal))
			path += "/";
		Directory.CreateDirectory(path);
		return path;
	}

	// The phone would rescan the gallery for the new picture; here it only says so.
	public static void RefreshGalleryFolder(string path)
	{
		Console.WriteLine("RefreshGalleryFolder: " + path);
	}
}
