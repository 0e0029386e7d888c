// Stand-in for the Unity engine: Material (named properties: colours, textures with offset and scale,
// floats; "_Color" is `color`, "_MainTex" is `mainTexture`), Shader (Find gives a named shader; no
// shader code exists here), Mesh (only named), Font.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class Material : Object
	{
		Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();
		Dictionary<string, Texture> m_Textures = new Dictionary<string, Texture>();
		Dictionary<string, Vector2> m_Offsets = new Dictionary<string, Vector2>();
		Dictionary<string, Vector2> m_Scales = new Dictionary<string, Vector2>();
		Dictionary<string, float> m_Floats = new Dictionary<string, float>();

		public Material(Shader shader) { }

		// A copy with the same name and property values (textures are shared, as in Unity).
		public Material(Material source)
		{
			if (source == null)
				throw new ArgumentNullException("source");
			name = source.name;
			CopyPropertiesFromMaterial(source);
			renderQueue = source.renderQueue;
		}

		public int renderQueue { get; set; } = -1;

		public Color color
		{
			get { return GetColor("_Color"); }
			set { SetColor("_Color", value); }
		}

		public Texture mainTexture
		{
			get { return GetTexture("_MainTex"); }
			set { SetTexture("_MainTex", value); }
		}

		public Vector2 mainTextureOffset
		{
			get { return GetTextureOffset("_MainTex"); }
			set { SetTextureOffset("_MainTex", value); }
		}

		public Vector2 mainTextureScale
		{
			get { return GetTextureScale("_MainTex"); }
			set { SetTextureScale("_MainTex", value); }
		}

		public void CopyPropertiesFromMaterial(Material mat)
		{
			m_Colors = new Dictionary<string, Color>(mat.m_Colors);
			m_Textures = new Dictionary<string, Texture>(mat.m_Textures);
			m_Offsets = new Dictionary<string, Vector2>(mat.m_Offsets);
			m_Scales = new Dictionary<string, Vector2>(mat.m_Scales);
			m_Floats = new Dictionary<string, float>(mat.m_Floats);
		}

		// Every shader of this game has a colour and a main texture; other properties exist once set.
		public bool HasProperty(string name)
		{
			return name == "_Color" || name == "_MainTex" || m_Colors.ContainsKey(name) || m_Textures.ContainsKey(name)
				|| m_Offsets.ContainsKey(name) || m_Scales.ContainsKey(name) || m_Floats.ContainsKey(name);
		}

		public void SetColor(string name, Color value) { m_Colors[name] = value; }

		// An unset colour is the usual shader default, white.
		public Color GetColor(string name) { return m_Colors.GetValueOrDefault(name, Color.white); }

		public void SetTexture(string name, Texture value) { m_Textures[name] = value; }

		public Texture GetTexture(string name) { return m_Textures.GetValueOrDefault(name, null); }

		public void SetTextureOffset(string name, Vector2 value) { m_Offsets[name] = value; }

		public Vector2 GetTextureOffset(string name) { return m_Offsets.GetValueOrDefault(name, Vector2.zero); }

		public void SetTextureScale(string name, Vector2 value) { m_Scales[name] = value; }

		public Vector2 GetTextureScale(string name) { return m_Scales.GetValueOrDefault(name, Vector2.one); }

		public void SetFloat(string name, float value) { m_Floats[name] = value; }

		// The names of the texture properties that hold or held a texture, in the order they were first set.
		public string[] GetTexturePropertyNames() { return new List<string>(m_Textures.Keys).ToArray(); }
	}

	public partial class Shader : Object
	{
		static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

		// Any name gives a shader of that name (the same one each time).
		public static Shader Find(string name)
		{
			if (name == null)
				return null;
			Shader s;
			if (!shaders.TryGetValue(name, out s) || s == null)
			{
				s = new Shader();
				s.name = name;
				shaders[name] = s;
			}
			return s;
		}
	}

	public partial class Mesh : Object
	{
		public Mesh() { }
	}

	public partial class Font : Object
	{
		Material m_Material;

		public Font() { }

		public Font(string name)
		{
			this.name = name;
		}

		// The font's own material (the same one each time), as a TextMesh's renderer takes it.
		public Material material
		{
			get
			{
				if (ReferenceEquals(m_Material, null))
				{
					m_Material = new Material(Shader.Find("GUI/Text Shader"));
					m_Material.name = "Font Material";
				}
				return m_Material;
			}
			set { m_Material = value; }
		}
	}
}
