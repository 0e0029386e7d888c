// Stand-in for the Unity engine: PlayerPrefs, kept in the file PlayerPrefs.txt in
// Application.persistentDataPath, written on every Set, Delete and Save.
// File format, one key a line: <int|float|string> TAB <key> TAB <value>, where key and value escape
// '\' as "\\", tab as "\t", line feed as "\n" and carriage return as "\r".
// As in Unity, each key holds one value of one type: GetInt on a key that holds a string gives the default.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public partial class PlayerPrefs
	{
		static Dictionary<string, object> values;
		static string filePath;

		static Dictionary<string, object> Values
		{
			get
			{
				if (values == null)
					Reload();
				return values;
			}
		}

		// Forgets the values in memory and reads them again from the file in the current
		// Application.persistentDataPath. The host's Reset uses it (tests switch that folder).
		public static void Reload()
		{
			values = new Dictionary<string, object>();
			filePath = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
			if (!File.Exists(filePath))
				return;
			foreach (string line in File.ReadAllLines(filePath, Encoding.UTF8))
			{
				string[] parts = line.Split('\t');
				if (parts.Length != 3)
					continue;
				string key = Unescape(parts[1]);
				string text = Unescape(parts[2]);
				switch (parts[0])
				{
					case "int":
						int i;
						if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
							values[key] = i;
						break;
					case "float":
						float f;
						if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out f))
							values[key] = f;
						break;
					case "string":
						values[key] = text;
						break;
				}
			}
		}

		public static void SetInt(string key, int value) { Set(key, value); }

		public static void SetString(string key, string value)
		{
			Set(key, value ?? "");
		}

		static void Set(string key, object value)
		{
			if (key == null)
				throw new ArgumentNullException("key");
			Values[key] = value;
			// Writes the file on every Set, unlike Unity, which writes to disk only on Save or
			// when the application quits.
			Save();
		}

		public static int GetInt(string key) { return GetInt(key, 0); }

		public static int GetInt(string key, int defaultValue)
		{
			object v;
			return key != null && Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}

		public static float GetFloat(string key) { return GetFloat(key, 0f); }

		public static float GetFloat(string key, float defaultValue)
		{
			object v;
			return key != null && Values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
		}

		public static string GetString(string key) { return GetString(key, ""); }

		public static string GetString(string key, string defaultValue)
		{
			object v;
			return key != null && Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
		}

		public static bool HasKey(string key) { return key != null && Values.ContainsKey(key); }

		public static void DeleteKey(string key)
		{
			if (key != null && Values.Remove(key))
				Save();
		}

		public static void Save()
		{
			var text = new StringBuilder();
			foreach (KeyValuePair<string, object> pair in Values)
			{
				text.Append(TypeName(pair.Value)).Append('\t').Append(Escape(pair.Key)).Append('\t')
					.Append(Escape(ValueText(pair.Value))).Append('\n');
			}
			string dir = Path.GetDirectoryName(filePath);
			if (!string.IsNullOrEmpty(dir))
				Directory.CreateDirectory(dir);
			File.WriteAllText(filePath, text.ToString(), new UTF8Encoding(false));
		}

		static string TypeName(object v)
		{
			if (v is int)
				return "int";
			if (v is float)
				return "float";
			return "string";
		}

		static string ValueText(object v)
		{
			if (v is int)
				return ((int)v).ToString(CultureInfo.InvariantCulture);
			if (v is float)
				return ((float)v).ToString("R", CultureInfo.InvariantCulture);
			return (string)v;
		}

		static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		}

		static string Unescape(string s)
		{
			var sb = new StringBuilder(s.Length);
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length)
				{
					char n = s[++i];
					sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
				}
				else
					sb.Append(c);
			}
			return sb.ToString();
		}
	}
}
