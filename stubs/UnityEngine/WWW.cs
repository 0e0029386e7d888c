// Stand-in for the Unity engine: WWW. There is no network here: a file:// URL reads the file at once
// (bytes, texture); any other URL fails with the error "no network". Either way isDone is true
// (the coroutine runner resumes a coroutine that yielded a WWW once isDone).
using System;
using System.IO;

namespace UnityEngine
{
	public partial class WWW : IDisposable
	{
		readonly string m_Url;
		byte[] m_Bytes = new byte[0];
		string m_Error;

		public WWW(string url)
		{
			m_Url = url;
			Fetch();
		}

		void Fetch()
		{
			const string scheme = "file://";
			if (m_Url == null || !m_Url.StartsWith(scheme, StringComparison.OrdinalIgnoreCase))
			{
				m_Error = "no network";
				return;
			}
			string path = m_Url.Substring(scheme.Length);
			if (!File.Exists(path))
			{
				string unescaped = Uri.UnescapeDataString(path);
				if (File.Exists(unescaped))
					path = unescaped;
			}
			try
			{
				m_Bytes = File.ReadAllBytes(path);
			}
			catch (Exception e)
			{
				m_Error = "Couldn't open file " + path + ": " + e.Message;
			}
		}

		public bool isDone { get { return true; } }
		public string error { get { return m_Error; } }
		public byte[] bytes { get { return m_Bytes; } }

		// A new texture each time it is asked for, as in Unity; bytes that are no PNG give a small
		// empty texture (Unity's stands for its question-mark picture).
		public Texture2D texture
		{
			get
			{
				var tex = new Texture2D(2, 2);
				if (!tex.LoadImage(m_Bytes))
					tex.Resize(8, 8);
				return tex;
			}
		}

		public Texture2D textureNonReadable { get { return texture; } }

		public void Dispose() { }
	}
}
