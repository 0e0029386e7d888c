// Part of the stand-in for the Unity engine: the host that Unity itself would be. It keeps the objects,
// runs the frames (Start, Update, coroutines, Invoke, animations, end of frame, Destroy, scene loading),
// holds the pointer, the keys and the on-screen keyboard, and reads the commands of DESIGN.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public static partial class Host
	{
		const int SettleFrames = 10;
		/// <summary>
		/// Unity measures each frame's real duration. Here every frame advances time by exactly one
		/// thirtieth of a second, so timed waits and Invoke delays come out in whole frames.
		/// </summary>
		internal const float FrameTime = 1f / 30f;

		// ---- state ----

		static List<GameObject> objects = new List<GameObject>();
		static List<Component> components = new List<Component>();
		static List<Object> destroyQueue = new List<Object>();
		static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static int pendingScene = -1;
		internal static int loadedLevel = -1;
		internal static string loadedLevelName = "";
		internal static bool inSetup;
		internal static int frame;
		static List<Coroutine> coroutines = new List<Coroutine>();
		static List<InvokeCall> invokes = new List<InvokeCall>();
		static List<KeyValuePair<string, string>> phoneAnswers = new List<KeyValuePair<string, string>>();
		internal static TouchScreenKeyboard keyboard;

		// the pointer (the finger on the screen) and the keys
		internal static GameObject pointerObject;
		internal static Vector2 pointerUV = new Vector2(0.5f, 0.5f);
		internal static bool mouseDown, mouseHeld, mouseUp, escapeDown, escapeUp;

		class InvokeCall
		{
			public MonoBehaviour owner;
			public string methodName;
			public float time;
			public int frameSet;
		}

		// ---- registry ----

		internal static void RegisterObject(GameObject go)
		{
			objects.Add(go);
		}

		internal static void RegisterComponent(Component c)
		{
			components.Add(c);
		}

		// The lists hold only live objects: destroying takes them out (MarkDestroyed, DestroyComponentNow).
		internal static GameObject[] LiveObjects()
		{
			return objects.ToArray();
		}

		static Component[] LiveComponents()
		{
			return components.ToArray();
		}

		// ---- Host API ----

		public static void AddScene(string name, Action setup)
		{
			scenes.Add(new KeyValuePair<string, Action>(name, setup));
		}

		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
				MarkDestroyed(go);
			objects.Clear();
			components.Clear();
			destroyQueue.Clear();
			scenes.Clear();
			pendingScene = -1;
			loadedLevel = -1;
			loadedLevelName = "";
			inSetup = false;
			frame = 0;
			coroutines.Clear();
			invokes.Clear();
			phoneAnswers.Clear();
			keyboard = null;
			pointerObject = null;
			pointerUV = new Vector2(0.5f, 0.5f);
			mouseDown = mouseHeld = mouseUp = escapeDown = escapeUp = false;
			paused = false;
			Debug.logger.logEnabled = true;
			SceneManagement.SceneManager.ClearHandlers();
			PlayerPrefs.Reload();
			Resources.UnloadAllLoaded();
		}

		public static void Step(int frames = 1)
		{
			for (int i = 0; i < frames; i++)
				Frame();
		}

		public static void Run(TextReader input)
		{
			try
			{
				Console.OutputEncoding = new UTF8Encoding(false);
			}
			catch (Exception)
			{
			}
			string line;
			while ((line = input.ReadLine()) != null)
			{
				if (!Command(line))
					break;
			}
		}

		// One command line of DESIGN.md; false after "quit".
		public static bool Command(string line)
		{
			List<string> words = SplitWords(line);
			if (words.Count == 0 || words[0].StartsWith("#"))
				return true;
			string command = words[0].ToLowerInvariant();
			try
			{
				switch (command)
				{
					case "click":
						if (NeedArguments(words, 1))
							Click(words[1]);
						break;
					case "drag":
						if (NeedArguments(words, 5))
							Drag(words[1], ParseFloat(words[2]), ParseFloat(words[3]), ParseFloat(words[4]), ParseFloat(words[5]));
						break;
					case "key":
						if (NeedArguments(words, 1))
						{
							if (words[1].ToLowerInvariant() == "escape")
								KeyEscape();
							else
								Console.WriteLine("unknown key: " + words[1]);
						}
						break;
					case "type":
						Type(words.Count > 1 ? string.Join(" ", words.GetRange(1, words.Count - 1)) : "");
						break;
					case "wait":
						if (NeedArguments(words, 1))
							Wait(ParseFloat(words[1]));
						break;
					case "pause":
						Pause();
						break;
					case "resume":
						Resume();
						break;
					case "show":
						if (NeedArguments(words, 1))
							Console.WriteLine(Show(words[1]));
						break;
					case "prefs":
						if (NeedArguments(words, 1))
							Console.WriteLine(Prefs(words[1]));
						break;
					case "quit":
						return false;
					default:
						Console.WriteLine("unknown command: " + words[0]);
						break;
				}
			}
			catch (FormatException)
			{
				Console.WriteLine("bad number in: " + line);
			}
			catch (Exception e)
			{
				LogException(e);
			}
			return true;
		}

		static bool NeedArguments(List<string> words, int count)
		{
			if (words.Count > count)
				return true;
			Console.WriteLine(words[0] + ": needs " + count + " argument" + (count > 1 ? "s" : ""));
			return false;
		}

		static float ParseFloat(string s)
		{
			return float.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);
		}

		// Words separated by blanks; "double quotes" keep blanks inside one word.
		static List<string> SplitWords(string line)
		{
			List<string> words = new List<string>();
			StringBuilder word = null;
			bool quoted = false;
			foreach (char ch in line.Trim())
			{
				if (ch == '"')
				{
					quoted = !quoted;
					if (word == null)
						word = new StringBuilder();
				}
				else if (!quoted && char.IsWhiteSpace(ch))
				{
					if (word != null)
						words.Add(word.ToString());
					word = null;
				}
				else
				{
					if (word == null)
						word = new StringBuilder();
					word.Append(ch);
				}
			}
			if (word != null)
				words.Add(word.ToString());
			return words;
		}

		public static void Click(string name)
		{
			if (!PointerDown("click", name, 0.5f, 0.5f))
				return;
			PointerUp();
		}

		public static void Drag(string name, float u1, float v1, float u2, float v2)
		{
			if (!PointerDown("drag", name, u1, v1))
				return;
			const int steps = 10;
			for (int i = 1; i <= steps; i++)
			{
				float t = (float)i / steps;
				pointerUV = new Vector2(u1 + (u2 - u1) * t, v1 + (v2 - v1) * t);
				Frame();
			}
			PointerUp();
		}

		// Presses the pointer on the active object of that name at (u, v), one frame; false if there is none
		// or it is hidden.
		static bool PointerDown(string command, string name, float u, float v)
		{
			GameObject go = GameObject.Find(name);
			if (go == null)
			{
				Console.WriteLine(command + ": no active object " + name);
				return false;
			}
			// A collider under a scale of 0 on an axis has no size, and no ray hits it.
			for (Transform t = go.transform; t != null; t = t.parent)
			{
				Vector3 s = t.localScale;
				if (s.x == 0f || s.y == 0f || s.z == 0f)
				{
					Console.WriteLine(command + ": " + name + " is hidden (scale 0)");
					return false;
				}
			}
			pointerObject = go;
			pointerUV = new Vector2(u, v);
			mouseDown = mouseHeld = true;
			Frame();
			mouseDown = false;
			return true;
		}

		// Releases the pointer (one frame), then lets the game settle.
		static void PointerUp()
		{
			mouseHeld = false;
			mouseUp = true;
			Frame();
			mouseUp = false;
			Step(SettleFrames);
		}

		public static void KeyEscape()
		{
			escapeDown = true;
			Frame();
			escapeDown = false;
			escapeUp = true;
			Frame();
			escapeUp = false;
			Step(SettleFrames);
		}

		// The open on-screen keyboard receives the text (two frames: the game sees the change and what it
		// invoked runs), then closes with "done".
		public static void Type(string text)
		{
			TouchScreenKeyboard k = keyboard;
			if (k == null || !k.active)
			{
				Console.WriteLine("type: no on-screen keyboard is open");
				return;
			}
			k.text = text;
			Step(2);
			k.done = true;
			k.active = false;
			Step(SettleFrames);
		}

		public static void Wait(float seconds)
		{
			Step((int)Math.Round(seconds * 30f));
		}

		static bool paused;

		public static void Pause()
		{
			if (!paused)
			{
				paused = true;
				Broadcast("OnApplicationPause", true);
			}
			Step(SettleFrames);
		}

		public static void Resume()
		{
			if (paused)
			{
				paused = false;
				Broadcast("OnApplicationPause", false);
			}
			Step(SettleFrames);
		}

		// ---- show / prefs ----

		public static string Show(string name)
		{
			GameObject go = FindAny(name);
			if (go == null)
				return name + " not found";
			StringBuilder s = new StringBuilder();
			s.Append(name).Append(" active=").Append(go.activeInHierarchy ? "true" : "false");
			s.Append(" pos=").Append(go.transform.position.ToString("F2"));
			s.Append(" scale=").Append(go.transform.localScale.ToString("F2"));
			TextMesh textMesh = go.GetComponent<TextMesh>();
			GUIText guiText = go.GetComponent<GUIText>();
			if (textMesh != null)
				s.Append(" text=\"").Append(textMesh.text).Append('"');
			else if (guiText != null)
				s.Append(" text=\"").Append(guiText.text).Append('"');
			SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
			if (sprite != null && sprite.sprite != null)
				s.Append(" sprite=").Append(sprite.sprite.name);
			Renderer renderer = go.GetComponent<Renderer>();
			if (renderer != null)
			{
				s.Append(" renderer=").Append(renderer.enabled ? "on" : "off");
				Material m = renderer.sharedMaterial;
				if (m != null)
				{
					if (m.HasProperty("_Color"))
						s.Append(" color=").Append(m.color.ToString());
					foreach (string property in m.GetTexturePropertyNames())
					{
						Texture2D tex = m.GetTexture(property) as Texture2D;
						if (tex == null)
							continue;
						s.Append(" tex ").Append(property).Append('=').Append(tex.width).Append('x').Append(tex.height);
						if (!string.IsNullOrEmpty(tex.name))
							s.Append(" '").Append(tex.name).Append('\'');
						s.Append(" painted=").Append(Painted(tex));
					}
				}
			}
			return s.ToString();
		}

		static int Painted(Texture2D tex)
		{
			int n = 0;
			foreach (Color32 c in tex.GetPixels32())
				if (c.a / 255f > 0.01f)
					n++;
			return n;
		}

		// Like GameObject.Find, but also finds inactive objects (active ones first).
		static GameObject FindAny(string name)
		{
			GameObject active = GameObject.Find(name);
			if (active != null)
				return active;
			string[] path = name.Trim('/').Split('/');
			foreach (GameObject go in LiveObjects())
				if (GameObject.PathMatches(go, path, false))
					return go;
			return null;
		}

		public static string Prefs(string key)
		{
			if (!PlayerPrefs.HasKey(key))
				return key + "=<none>";
			const string missing = "\u0001";
			string s = PlayerPrefs.GetString(key, missing);
			if (s != missing)
				return key + "=" + s;
			int i = PlayerPrefs.GetInt(key, int.MinValue);
			if (i != int.MinValue)
				return key + "=" + i.ToString(CultureInfo.InvariantCulture);
			return key + "=" + PlayerPrefs.GetFloat(key).ToString(CultureInfo.InvariantCulture);
		}

		// ---- scenes ----

		internal static int SceneIndex(string name)
		{
			for (int i = 0; i < scenes.Count; i++)
				if (scenes[i].Key == name)
					return i;
			return -1;
		}

		internal static void RequestLoad(int index)
		{
			if (index < 0 || index >= scenes.Count)
			{
				Debug.LogError("Scene with build index " + index + " couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			pendingScene = index;
		}

		static void LoadPendingScene()
		{
			int index = pendingScene;
			pendingScene = -1;
			foreach (GameObject go in LiveObjects())
				if (go.transform.parentValue == null && !go.keptOnLoad)
					DestroyNow(go);
			loadedLevel = index;
			loadedLevelName = scenes[index].Key;
			inSetup = true;
			try
			{
				scenes[index].Value();
			}
			catch (Exception e)
			{
				LogException(e);
			}
			finally
			{
				inSetup = false;
			}
			foreach (GameObject go in LiveObjects())
				if (go.activeInHierarchy)
					AwakeScripts(go, false);
			ProcessDestroyQueue();
			Broadcast("OnLevelWasLoaded", index);
			SceneManagement.SceneManager.RaiseSceneLoaded(new SceneManagement.Scene(loadedLevelName, index));
		}

		// ---- lifecycle ----

		static void AwakeScripts(GameObject go, bool enableAwoken)
		{
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.isDestroyed)
					continue;
				if (!mb.awoken)
					Awaken(mb);
				else if (enableAwoken && mb.enabledValue)
					Call(mb, "OnEnable");
			}
		}

		static void Awaken(MonoBehaviour mb)
		{
			mb.awoken = true;
			Call(mb, "Awake");
			if (!mb.isDestroyed && mb.enabledValue && mb.gameObject.activeInHierarchy)
				Call(mb, "OnEnable");
		}

		internal static void ComponentAdded(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && !inSetup && c.gameObject.activeInHierarchy)
				Awaken(mb);
		}

		internal static void ActiveChanged(GameObject go, bool nowActive)
		{
			if (inSetup)
				return;
			List<GameObject> affected = new List<GameObject>();
			CollectActiveSubtree(go, affected);
			foreach (GameObject g in affected)
			{
				if (nowActive)
				{
					if (g.activeInHierarchy)
						AwakeScripts(g, true);
				}
				else
				{
					foreach (Component c in g.components.ToArray())
					{
						MonoBehaviour mb = c as MonoBehaviour;
						if (mb == null || mb.isDestroyed)
							continue;
						if (mb.awoken && mb.enabledValue)
							Call(mb, "OnDisable");
						coroutines.RemoveAll(co => co.owner == mb);
					}
				}
			}
		}

		static void CollectActiveSubtree(GameObject go, List<GameObject> into)
		{
			into.Add(go);
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelfValue)
					CollectActiveSubtree(child.gameObject, into);
		}

		internal static void EnabledChanged(Behaviour b)
		{
			MonoBehaviour mb = b as MonoBehaviour;
			if (inSetup || mb == null || !mb.awoken || mb.gameObject == null || !mb.gameObject.activeInHierarchy)
				return;
			Call(mb, mb.enabledValue ? "OnEnable" : "OnDisable");
		}

		static void Broadcast(string message, object argument)
		{
			foreach (Component c in LiveComponents())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && !mb.isDestroyed && mb.awoken && mb.gameObject.activeInHierarchy)
					Call(mb, message, argument);
			}
		}

		// ---- Destroy ----

		internal static void QueueDestroy(Object obj)
		{
			if (!destroyQueue.Contains(obj))
				destroyQueue.Add(obj);
		}

		static void ProcessDestroyQueue()
		{
			while (destroyQueue.Count > 0)
			{
				Object[] queue = destroyQueue.ToArray();
				destroyQueue.Clear();
				foreach (Object obj in queue)
				{
					if (obj.isDestroyed)
						continue;
					if (obj is GameObject)
						DestroyNow((GameObject)obj);
					else if (obj is Component)
						DestroyComponentNow((Component)obj);
					else
						obj.isDestroyed = true;
				}
			}
		}

		static void DestroyNow(GameObject go)
		{
			if (go.isDestroyed)
				return;
			if (go.activeInHierarchy)
				foreach (Component c in go.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && mb.awoken && mb.enabledValue && !mb.isDestroyed)
						Call(mb, "OnDisable");
				}
			foreach (Transform child in go.transform.children.ToArray())
				DestroyNow(child.gameObject);
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && mb.awoken && !mb.isDestroyed)
					Call(mb, "OnDestroy");
			}
			go.transform.DetachFromParent();
			MarkDestroyed(go);
		}

		static void MarkDestroyed(GameObject go)
		{
			go.isDestroyed = true;
			foreach (Component c in go.components)
				c.isDestroyed = true;
			// by the flag, not List.Remove: a destroyed Object equals nothing (Object.Equals), not even itself
			objects.RemoveAll(o => o.isDestroyed);
			components.RemoveAll(c => c.isDestroyed);
			coroutines.RemoveAll(co => co.owner == null || co.owner.isDestroyed);
			invokes.RemoveAll(inv => inv.owner.isDestroyed);
			if (ReferenceEquals(pointerObject, go))
				pointerObject = null;
		}

		static void DestroyComponentNow(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && mb.awoken && mb.enabledValue && mb.gameObject.activeInHierarchy)
				Call(mb, "OnDisable");
			if (mb != null && mb.awoken)
				Call(mb, "OnDestroy");
			if (c.gameObject != null)
				c.gameObject.components.Remove(c);
			components.Remove(c);
			// after the removals: a destroyed Object equals nothing (Object.Equals), so List.Remove would not find it
			c.isDestroyed = true;
			coroutines.RemoveAll(co => co.owner == c);
			invokes.RemoveAll(inv => inv.owner == c);
		}

		// ---- Instantiate ----

		internal static GameObject InstantiateGameObject(GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			GameObject copy = CopyHierarchy(original, null, map, scripts, original.name + "(Clone)");
			foreach (MonoBehaviour mb in scripts)
				CopyScriptFields(mb, (MonoBehaviour)map[mb], map);
			if (!inSetup && copy.activeInHierarchy)
				foreach (GameObject go in CollectCopies(copy))
					if (go.activeInHierarchy)
						AwakeScripts(go, false);
			return copy;
		}

		static List<GameObject> CollectCopies(GameObject root)
		{
			List<GameObject> all = new List<GameObject>();
			all.Add(root);
			for (int i = 0; i < all.Count; i++)
				foreach (Transform child in all[i].transform.children)
					all.Add(child.gameObject);
			return all;
		}

		// scripts: the original scripts copied (their copies are in map; their fields are filled afterwards).
		static GameObject CopyHierarchy(GameObject original, Transform parentOfCopy, Dictionary<Object, Object> map, List<MonoBehaviour> scripts, string name)
		{
			GameObject copy = new GameObject(name, true);
			map[original] = copy;
			copy.activeSelfValue = original.activeSelfValue;
			copy.layer = original.layer;
			foreach (Component c in original.components)
			{
				if (c.isDestroyed)
					continue;
				Component cc;
				if (c is MonoBehaviour)
				{
					cc = (Component)Activator.CreateInstance(c.GetType(), true);
					((MonoBehaviour)cc).enabledValue = ((MonoBehaviour)c).enabledValue;
					scripts.Add((MonoBehaviour)c);
				}
				else if (c is Transform)
				{
					Transform t = new Transform();
					t.CopyLocalValuesFrom((Transform)c);
					cc = t;
				}
				else
					cc = c.CloneComponent();
				map[c] = cc;
				copy.AttachComponent(cc);
			}
			Transform originalTransform = original.transform;
			if (parentOfCopy != null)
				copy.transform.AttachCopy(parentOfCopy);
			foreach (Transform child in originalTransform.children)
				CopyHierarchy(child.gameObject, copy.transform, map, scripts, child.name);
			return copy;
		}

		// A script's copy gets its original's public fields of the kinds Unity serializes;
		// references into the copied hierarchy point at the copies.
		static void CopyScriptFields(MonoBehaviour original, MonoBehaviour copy, Dictionary<Object, Object> map)
		{
			for (Type t = original.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				// Unity's Instantiate also copies non-public fields marked SerializeField. This
				// stub reads only public fields, so a private serialized field of the copy keeps
				// whatever its constructor set.
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || !Serializable(f.FieldType))
						continue;
					f.SetValue(copy, CopyValue(f.GetValue(original), map));
				}
			}
		}

		static bool Serializable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t))
				return true;
			if (t.Namespace == "UnityEngine" && (t.IsValueType || t == typeof(AnimationCurve)))
				return true;
			if (t.IsArray)
				return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
				return Serializable(t.GetGenericArguments()[0]);
			return t.IsDefined(typeof(SerializableAttribute), false) && !t.IsGenericType && !typeof(Delegate).IsAssignableFrom(t);
		}

		static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			Object asObject = value as Object;
			Object mapped;
			if (asObject != null)
				return map.TryGetValue(asObject, out mapped) ? mapped : value;
			Array array = value as Array;
			if (array != null)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++)
					copy.SetValue(CopyValue(array.GetValue(i), map), i);
				return copy;
			}
			if (value != null && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in (IList)value)
					list.Add(CopyValue(item, map));
				return list;
			}
			// A [Serializable] class instance is returned as it is, so the original and the copy
			// share one object, while Unity's Instantiate gives the copy its own instance.
			return value;
		}

		// ---- frames ----

		static void Frame()
		{
			frame++;
			// the phone's answers to last frame's calls (calls made while they are delivered answer next frame)
			List<KeyValuePair<string, string>> answers = phoneAnswers;
			phoneAnswers = new List<KeyValuePair<string, string>>();
			foreach (KeyValuePair<string, string> answer in answers)
			{
				GameObject cms = GameObject.Find("ZenvirixCMS");
				if (cms != null)
					cms.SendMessage(answer.Key, answer.Value);
			}

			// the pointer pressed on a collider
			if (mouseDown && PointerColliderHit(~0) != null)
				foreach (Component c in pointerObject.components.ToArray())
					if (c is MonoBehaviour && !c.isDestroyed && ((MonoBehaviour)c).awoken)
						Call((MonoBehaviour)c, "OnMouseDown");

			Component[] all = LiveComponents();
			foreach (Component c in all)
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && !mb.isDestroyed && mb.awoken && !mb.started && mb.enabledValue && mb.gameObject.activeInHierarchy)
				{
					mb.started = true;
					Call(mb, "Start");
				}
			}
			// Each frame calls only Start and Update on scripts. The stub never calls FixedUpdate
			// or LateUpdate, which Unity calls every frame.
			foreach (Component c in all)
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && !mb.isDestroyed && mb.started && mb.enabledValue && mb.gameObject.activeInHierarchy)
					Call(mb, "Update");
			}

			RunCoroutines(false);
			RunInvokes();

			foreach (Component c in LiveComponents())
			{
				Animation anim = c as Animation;
				if (anim != null && !anim.isDestroyed && anim.enabledValue && anim.gameObject.activeInHierarchy)
					anim.Advance(FrameTime);
			}

			RunCoroutines(true);
			ProcessDestroyQueue();
			if (pendingScene >= 0)
				LoadPendingScene();
		}

		internal static float time
		{
			get { return (frame > 0 ? frame - 1 : 0) * FrameTime; }
		}

		// ---- the pointer ----

		internal static Collider PointerColliderHit(int layerMask)
		{
			// Unlike Unity, no ray is cast from the screen point. The only object that can be hit
			// is the one the click or drag command named, and the hit is decided by its active
			// state, the layer mask and its own enabled collider, while pointerUV plays no part.
			GameObject go = pointerObject;
			if (go == null || !go.activeInHierarchy)
				return null;
			if ((layerMask & (1 << go.layer)) == 0)
				return null;
			Collider collider = go.GetComponent<Collider>();
			if (collider == null || !collider.enabled)
				return null;
			return collider;
		}

		internal static Vector3 MousePosition
		{
			get { return new Vector3(pointerUV.x * Screen.width, pointerUV.y * Screen.height, 0f); }
		}

		// ---- the phone ----

		internal static void PhoneAnswer(string method, string message)
		{
			phoneAnswers.Add(new KeyValuePair<string, string>(method, message));
		}

		// ---- messages and callbacks ----

		static Dictionary<Type, Dictionary<string, MethodInfo[]>> methodCache = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();

		internal static MethodInfo[] Methods(Type type, string name)
		{
			Dictionary<string, MethodInfo[]> byName;
			if (!methodCache.TryGetValue(type, out byName))
			{
				byName = new Dictionary<string, MethodInfo[]>();
				methodCache[type] = byName;
			}
			MethodInfo[] found;
			if (!byName.TryGetValue(name, out found))
			{
				List<MethodInfo> list = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (m.Name == name && !m.IsGenericMethodDefinition)
							list.Add(m);
				found = list.ToArray();
				byName[name] = found;
			}
			return found;
		}

		// Calls a message method (Awake, Update, OnLevelWasLoaded(int) ...) if the script has one; an
		// IEnumerator result runs as a coroutine. Exceptions are logged and the frame goes on.
		internal static void Call(MonoBehaviour mb, string name, params object[] args)
		{
			MethodInfo method = null;
			foreach (MethodInfo m in Methods(mb.GetType(), name))
				if (m.GetParameters().Length == args.Length)
				{
					method = m;
					break;
				}
			if (method == null && args.Length > 0)
			{
				foreach (MethodInfo m in Methods(mb.GetType(), name))
					if (m.GetParameters().Length == 0)
					{
						method = m;
						args = new object[0];
						break;
					}
			}
			if (method == null)
				return;
			Invoke(mb, method, args);
		}

		static void Invoke(MonoBehaviour mb, MethodInfo method, object[] args)
		{
			try
			{
				object result = method.Invoke(mb, args);
				IEnumerator routine = result as IEnumerator;
				if (routine != null && !mb.isDestroyed)
					StartCoroutine(mb, routine, method.Name);
			}
			catch (TargetInvocationException e)
			{
				LogException(e.InnerException ?? e);
			}
			catch (Exception e)
			{
				LogException(e);
			}
		}

		internal static void LogException(Exception e)
		{
			Console.WriteLine(e.GetType().Name + ": " + e.Message);
			if (e.StackTrace == null)
				return;
			foreach (string frameLine in e.StackTrace.Split('\n'))
				if (!frameLine.TrimStart().StartsWith("at System.Reflection.") && !frameLine.TrimStart().StartsWith("at System.RuntimeMethodHandle."))
					Console.WriteLine(frameLine.TrimEnd('\r'));
		}

		internal static void SendMessage(GameObject go, string methodName, object value, bool hasValue)
		{
			if (go == null || go.isDestroyed || !go.activeInHierarchy)
				return;
			bool received = false;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.isDestroyed)
					continue;
				MethodInfo[] methods = Methods(mb.GetType(), methodName);
				MethodInfo withArgument = null, withoutArgument = null;
				foreach (MethodInfo m in methods)
				{
					ParameterInfo[] p = m.GetParameters();
					if (p.Length == 0 && withoutArgument == null)
						withoutArgument = m;
					else if (p.Length == 1 && withArgument == null && (value == null || p[0].ParameterType.IsInstanceOfType(value)))
						withArgument = m;
				}
				if (withArgument != null && (hasValue || withoutArgument == null))
				{
					Type pt = withArgument.GetParameters()[0].ParameterType;
					object arg = value;
					if (arg == null && pt.IsValueType)
						arg = Activator.CreateInstance(pt);
					received = true;
					Invoke(mb, withArgument, new object[] { arg });
				}
				else if (withoutArgument != null)
				{
					received = true;
					Invoke(mb, withoutArgument, new object[0]);
				}
			}
			if (!received)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null)
				return null;
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine(owner, routine, methodName);
			coroutines.Add(co);
			Resume(co);
			return co;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, string methodName, object value, bool hasValue)
		{
			// a method of one parameter (given the value or its default), or of none when no value is given;
			// the one that matches the call best wins
			MethodInfo method = null;
			foreach (MethodInfo m in Methods(owner.GetType(), methodName))
			{
				int n = m.GetParameters().Length;
				if (typeof(IEnumerator).IsAssignableFrom(m.ReturnType) && (n == 1 || (n == 0 && !hasValue)))
				{
					method = m;
					if (n == (hasValue ? 1 : 0))
						break;
				}
			}
			if (method == null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			object[] args = new object[method.GetParameters().Length];
			if (args.Length == 1)
			{
				Type pt = method.GetParameters()[0].ParameterType;
				args[0] = value ?? (pt.IsValueType ? Activator.CreateInstance(pt) : null);
				if (value != null && !pt.IsInstanceOfType(value))
					args[0] = Convert.ChangeType(value, pt, CultureInfo.InvariantCulture);
			}
			IEnumerator routine;
			try
			{
				routine = (IEnumerator)method.Invoke(owner, args);
			}
			catch (TargetInvocationException e)
			{
				LogException(e.InnerException ?? e);
				return null;
			}
			return StartCoroutine(owner, routine, methodName);
		}

		internal static void StopCoroutines(MonoBehaviour owner, string methodName, IEnumerator routine)
		{
			foreach (Coroutine co in coroutines.ToArray())
				if (co.owner == owner && ((methodName != null && co.methodName == methodName) || (routine != null && co.Root == routine)))
				{
					co.finished = true;
					coroutines.Remove(co);
				}
		}

		// Runs the coroutine until it waits again (or ends).
		static void Resume(Coroutine co)
		{
			while (!co.finished)
			{
				IEnumerator top = co.stack.Peek();
				bool moved;
				try
				{
					moved = top.MoveNext();
				}
				catch (Exception e)
				{
					LogException(e is TargetInvocationException && e.InnerException != null ? e.InnerException : e);
					Finish(co);
					return;
				}
				if (co.finished)
					return;
				if (!moved)
				{
					co.stack.Pop();
					if (co.stack.Count == 0)
					{
						Finish(co);
						return;
					}
					continue;
				}
				object yielded = top.Current;
				IEnumerator nested = yielded as IEnumerator;
				if (nested != null)
				{
					co.stack.Push(nested);
					continue;
				}
				co.waitFor = yielded;
				co.frameSet = frame;
				WaitForSeconds seconds = yielded as WaitForSeconds;
				if (seconds != null)
					co.resumeTime = time + seconds.m_Seconds;
				return;
			}
		}

		static void Finish(Coroutine co)
		{
			co.finished = true;
			coroutines.Remove(co);
		}

		static bool ReadyToResume(Coroutine co, bool endOfFrame)
		{
			object w = co.waitFor;
			if (endOfFrame)
				return w is WaitForEndOfFrame;
			if (w is WaitForEndOfFrame)
				return false;
			if (co.frameSet >= frame)
				return false;
			if (w is WaitForSeconds)
				return time + 0.0001f >= co.resumeTime;
			if (w is Coroutine)
				return ((Coroutine)w).finished;
			if (w is WWW)
				return ((WWW)w).isDone;
			return true;
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.finished)
					continue;
				if (co.owner == null || co.owner.isDestroyed || !co.owner.gameObject.activeInHierarchy)
				{
					Finish(co);
					continue;
				}
				if (ReadyToResume(co, endOfFrame))
					Resume(co);
			}
		}

		// ---- Invoke ----

		internal static void AddInvoke(MonoBehaviour owner, string methodName, float delay)
		{
			invokes.Add(new InvokeCall { owner = owner, methodName = methodName, time = time + delay, frameSet = frame });
		}

		internal static void CancelInvokes(MonoBehaviour owner, string methodName)
		{
			invokes.RemoveAll(inv => inv.owner == owner && inv.methodName == methodName);
		}

		static void RunInvokes()
		{
			foreach (InvokeCall inv in invokes.ToArray())
			{
				if (!invokes.Contains(inv))
					continue;
				if (inv.owner.isDestroyed)
				{
					invokes.Remove(inv);
					continue;
				}
				if (inv.frameSet >= frame || time + 0.0001f < inv.time)
					continue;
				invokes.Remove(inv);
				MethodInfo method = null;
				foreach (MethodInfo m in Methods(inv.owner.GetType(), inv.methodName))
					if (m.GetParameters().Length == 0)
						method = m;
				if (method == null)
				{
					Debug.LogError("Trying to Invoke method: " + inv.owner.GetType().Name + "." + inv.methodName + " couldn't be called.");
					continue;
				}
				Invoke(inv.owner, method, new object[0]);
			}
		}
	}
}
