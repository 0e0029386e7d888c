// Stand-in for the Unity engine: Resources (assets loaded by path from the output's Resources/ folder)
// and TextAsset.
//
// Resources.Load("A/B") looks for <AppContext.BaseDirectory>/Resources/A/B.<ext> (exact case first,
// then ignoring case, as Unity's look-up does not care about case):
//   .txt .xml .json .bytes .csv .htm .html .yaml  -> TextAsset named "B" (its text is its ToString)
//   .png                                          -> Texture2D named "B" (as a Sprite when one is asked for)
//   .mat                                          -> Material named "B"
// A missing asset gives null. The same asset is the same object on each load, as in Unity.
//
// The .mat format (plain text, one setting a line, all optional; an empty file is a white material):
//   shader: <shader name>                (default "Standard")
//   color: r g b [a]                     the material's colour "_Color"; floats 0..1, a defaults to 1
//   texture: <Resources path>            the main texture "_MainTex", e.g. "Texture/back_Default"
//   color <_Prop>: r g b [a]             any other colour property, e.g. "color _BaseColor: 1 0 0 1"
//   texture <_Prop>: <Resources path>    any other texture property
//   float <_Prop>: v                     a float property
// Blank lines and lines starting with '#' are ignored; so is a line this reader does not understand.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public partial class TextAsset : Object
	{
		string m_Text;

		internal TextAsset(byte[] bytes)
		{
			m_Text = Decode(bytes);
		}

		// UTF-8 unless a byte order mark says otherwise; the mark itself is not part of the text.
		static string Decode(byte[] bytes)
		{
			using (var reader = new StreamReader(new MemoryStream(bytes), new UTF8Encoding(false), true))
				return reader.ReadToEnd().TrimStart('\uFEFF');
		}

		public override string ToString() { return m_Text; }
	}

	public static partial class Resources
	{
		static readonly string[] textExtensions = { ".txt", ".xml", ".json", ".bytes", ".csv", ".htm", ".html", ".yaml" };
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		public static Object Load(string path, Type systemTypeInstance)
		{
			if (string.IsNullOrEmpty(path))
				return null;
			if (systemTypeInstance == null)
				systemTypeInstance = typeof(Object);
			path = path.Replace('\\', '/').Trim('/');
			foreach (string file in Candidates(path))
			{
				Type kind = KindOf(file);
				bool wantSprite = systemTypeInstance == typeof(Sprite) && kind == typeof(Texture2D);
				if (!wantSprite && !systemTypeInstance.IsAssignableFrom(kind))
					continue;
				string key = Path.GetFullPath(file);
				Object asset;
				if (!loaded.TryGetValue(key, out asset) || asset == null)
				{
					asset = Read(file, kind);
					if (asset == null)
						continue;
					loaded[key] = asset;
				}
				if (!wantSprite)
					return asset;
				// A picture asked for as a Sprite: one sprite over the whole texture asset.
				Object sprite;
				if (!loaded.TryGetValue(key + "|sprite", out sprite) || sprite == null)
				{
					var tex = (Texture2D)asset;
					sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
					sprite.name = tex.name;
					loaded[key + "|sprite"] = sprite;
				}
				return sprite;
			}
			return null;
		}

		// Not Unity's: forgets every loaded asset so that the next Load reads the files again (for the host's Reset).
		public static void UnloadAllLoaded() { loaded.Clear(); }

		static Type KindOf(string file)
		{
			string ext = Path.GetExtension(file).ToLowerInvariant();
			if (ext == ".png")
				return typeof(Texture2D);
			if (ext == ".mat")
				return typeof(Material);
			if (Array.IndexOf(textExtensions, ext) >= 0)
				return typeof(TextAsset);
			return null;
		}

		// The files that can hold the asset at path: exact case first, then the same name in any case.
		static IEnumerable<string> Candidates(string path)
		{
			string root = Root;
			string exactDir = Path.GetDirectoryName(Path.Combine(root, path));
			string baseName = Path.GetFileName(path);
			var seen = new HashSet<string>();
			if (Directory.Exists(exactDir))
			{
				string[] files = Directory.GetFiles(exactDir);
				Array.Sort(files, StringComparer.Ordinal);
				foreach (string file in files)
					if (Path.GetFileNameWithoutExtension(file) == baseName && KindOf(file) != null && seen.Add(file))
						yield return file;
			}
			if (!Directory.Exists(root))
				yield break;
			string[] parts = path.Split('/');
			var dirs = new List<string> { root };
			for (int i = 0; i < parts.Length - 1; i++)
			{
				var next = new List<string>();
				foreach (string d in dirs)
					foreach (string sub in Directory.GetDirectories(d))
						if (string.Equals(Path.GetFileName(sub), parts[i], StringComparison.OrdinalIgnoreCase))
							next.Add(sub);
				dirs = next;
			}
			foreach (string d in dirs)
				foreach (string file in Directory.GetFiles(d))
					if (string.Equals(Path.GetFileNameWithoutExtension(file), baseName, StringComparison.OrdinalIgnoreCase)
						&& KindOf(file) != null && seen.Add(file))
						yield return file;
		}

		static Object Read(string file, Type kind)
		{
			string name = Path.GetFileNameWithoutExtension(file);
			Object asset = null;
			if (kind == typeof(TextAsset))
				asset = new TextAsset(File.ReadAllBytes(file));
			else if (kind == typeof(Texture2D))
			{
				var tex = new Texture2D(2, 2);
				if (!tex.LoadImage(File.ReadAllBytes(file)))
				{
					Debug.Log("Resources: " + file + " is not a PNG picture");
					return null;
				}
				asset = tex;
			}
			else if (kind == typeof(Material))
				asset = ReadMaterial(File.ReadAllText(file));
			if (asset != null)
				asset.name = name;
			return asset;
		}

		static Material ReadMaterial(string text)
		{
			var lines = new List<string>(text.Replace("\r", "").Split('\n'));
			string shaderName = "Standard";
			foreach (string raw in lines)
			{
				string line = raw.Trim();
				if (line.StartsWith("shader:", StringComparison.Ordinal))
					shaderName = line.Substring(7).Trim();
			}
			var mat = new Material(Shader.Find(shaderName));
			foreach (string raw in lines)
			{
				string line = raw.Trim();
				if (line.Length == 0 || line.StartsWith("#", StringComparison.Ordinal))
					continue;
				int colon = line.IndexOf(':');
				if (colon < 0)
					continue;
				string[] head = line.Substring(0, colon).Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				string value = line.Substring(colon + 1).Trim();
				if (head.Length == 0)
					continue;
				string kind = head[0].ToLowerInvariant();
				string prop = head.Length > 1 ? head[1] : null;
				if (kind == "color")
				{
					Color c;
					if (TryParseColor(value, out c))
						mat.SetColor(prop ?? "_Color", c);
				}
				else if (kind == "texture")
				{
					Texture2D tex = value.Length > 0 ? Load<Texture2D>(value) : null;
					if (tex != null)
						mat.SetTexture(prop ?? "_MainTex", tex);
				}
				else if (kind == "float" && prop != null)
				{
					float f;
					if (float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out f))
						mat.SetFloat(prop, f);
				}
			}
			return mat;
		}

		static bool TryParseColor(string value, out Color color)
		{
			color = Color.white;
			string[] parts = value.Split(new[] { ' ', '\t', ',' }, StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length < 3)
				return false;
			var f = new float[4] { 1f, 1f, 1f, 1f };
			for (int i = 0; i < parts.Length && i < 4; i++)
				if (!float.TryParse(parts[i], NumberStyles.Float, CultureInfo.InvariantCulture, out f[i]))
					return false;
			color = new Color(f[0], f[1], f[2], f[3]);
			return true;
		}
	}
}
