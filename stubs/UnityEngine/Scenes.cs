// Part of the stand-in for the Unity engine: scene loading (Application's scene part, SceneManager, Scene,
// LoadSceneMode). A "scene" is a setup method registered with Host.AddScene in build order; loading runs
// at the end of the frame: objects not kept with DontDestroyOnLoad are destroyed, the setup runs, then
// the deferred Awakes, OnLevelWasLoaded and SceneManager.sceneLoaded.

namespace UnityEngine
{
	public static partial class Application
	{
		public static void LoadLevel(int index)
		{
			Host.RequestLoad(index);
		}

		public static void LoadLevel(string name)
		{
			LoadByName(name);
		}

		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			LoadByName(levelName);
			return new AsyncOperation();
		}

		static void LoadByName(string name)
		{
			int index = Host.SceneIndex(name);
			if (index < 0)
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			Host.RequestLoad(index);
		}

		public static string loadedLevelName
		{
			get { return Host.loadedLevelName; }
		}
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}

namespace UnityEngine.SceneManagement
{
	public partial struct Scene
	{
		internal readonly string sceneName;
		internal readonly int sceneIndex;

		internal Scene(string name, int buildIndex)
		{
			sceneName = name;
			sceneIndex = buildIndex;
		}
	}

	public enum LoadSceneMode
	{
		Single = 0
	}

	public static partial class SceneManager
	{
		public static event UnityEngine.Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;

		internal static void RaiseSceneLoaded(Scene scene)
		{
			UnityEngine.Events.UnityAction<Scene, LoadSceneMode> handlers = sceneLoaded;
			if (handlers == null)
				return;
			foreach (UnityEngine.Events.UnityAction<Scene, LoadSceneMode> handler in handlers.GetInvocationList())
			{
				try
				{
					handler(scene, LoadSceneMode.Single);
				}
				catch (System.Exception e)
				{
					Host.LogException(e);
				}
			}
		}

		internal static void ClearHandlers()
		{
			sceneLoaded = null;
		}
	}
}
