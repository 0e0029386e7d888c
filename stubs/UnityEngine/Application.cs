// Stand-in for the Unity engine: Application, the part that is not about scenes (that part is in
// Scenes.cs): the app's folders, OpenURL (no browser here: it prints the URL).
// persistentDataPath comes from the environment variable UNITY_PERSISTENT_DATA_PATH, read each time
// (default ~/.config/unity3d/FingernailsStudio); streamingAssetsPath is the output's StreamingAssets/.
using System;
using System.IO;

namespace UnityEngine
{
	public static partial class Application
	{
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(path))
					path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config", "unity3d", "FingernailsStudio");
				path = path.TrimEnd('/');
				if (path.Length == 0)
					path = "/";
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static string streamingAssetsPath
		{
			get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); }
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL: " + url);
		}
	}
}
