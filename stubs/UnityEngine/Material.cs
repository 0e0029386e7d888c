// Stand-in for the Unity engine: Material (a shader and its named properties: colours, textures with
// offset and scale, floats; "_Color" is `color`, "_MainTex" is `mainTexture`), Shader (Find gives a
// named shader; no shader code exists here), Mesh (named, with the plain vertex data), Font.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class Material : Object
	{
		Shader m_Shader;
		Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();
		Dictionary<string, Texture> m_Textures = new Dictionary<string, Texture>();
		Dictionary<string, Vector2> m_Offsets = new Dictionary<string, Vector2>();
		Dictionary<string, Vector2> m_Scales = new Dictionary<string, Vector2>();
		Dictionary<string, float> m_Floats = new Dictionary<string, float>();
		List<string> m_Keywords = new List<string>();

		public Material(Shader shader)
		{
			m_Shader = shader;
		}

		// A copy with the same name, shader and property values (textures are shared, as in Unity).
		public Material(Material source)
		{
			if (source == null)
				throw new ArgumentNullException("source");
			name = source.name;
			m_Shader = source.m_Shader;
			CopyPropertiesFromMaterial(source);
			renderQueue = source.renderQueue;
		}

		public Shader shader
		{
			get { return m_Shader; }
			set { m_Shader = value; }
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

		public string[] shaderKeywords
		{
			get { return m_Keywords.ToArray(); }
			set { m_Keywords = new List<string>(value ?? new string[0]); }
		}

		public void CopyPropertiesFromMaterial(Material mat)
		{
			m_Colors = new Dictionary<string, Color>(mat.m_Colors);
			m_Textures = new Dictionary<string, Texture>(mat.m_Textures);
			m_Offsets = new Dictionary<string, Vector2>(mat.m_Offsets);
			m_Scales = new Dictionary<string, Vector2>(mat.m_Scales);
			m_Floats = new Dictionary<string, float>(mat.m_Floats);
			m_Keywords = new List<string>(mat.m_Keywords);
		}

		// Every shader of this game has a colour and a main texture; other properties exist once set.
		public bool HasProperty(string name)
		{
			return name == "_Color" || name == "_MainTex" || m_Colors.ContainsKey(name) || m_Textures.ContainsKey(name)
				|| m_Offsets.ContainsKey(name) || m_Scales.ContainsKey(name) || m_Floats.ContainsKey(name);
		}

		public void SetColor(string name, Color value) { m_Colors[name] = value; }

		// An unset colour is the usual shader default, white.
		public Color GetColor(string name)
		{
			Color c;
			return m_Colors.TryGetValue(name, out c) ? c : Color.white;
		}

		public void SetTexture(string name, Texture value) { m_Textures[name] = value; }

		public Texture GetTexture(string name)
		{
			Texture t;
			return m_Textures.TryGetValue(name, out t) ? t : null;
		}

		public void SetTextureOffset(string name, Vector2 value) { m_Offsets[name] = value; }

		public Vector2 GetTextureOffset(string name)
		{
			Vector2 v;
			return m_Offsets.TryGetValue(name, out v) ? v : Vector2.zero;
		}

		public void SetTextureScale(string name, Vector2 value) { m_Scales[name] = value; }

		public Vector2 GetTextureScale(string name)
		{
			Vector2 v;
			return m_Scales.TryGetValue(name, out v) ? v : Vector2.one;
		}

		public void SetFloat(string name, float value) { m_Floats[name] = value; }

		public float GetFloat(string name)
		{
			float f;
			return m_Floats.TryGetValue(name, out f) ? f : 0f;
		}

		public void SetInt(string name, int value) { SetFloat(name, value); }
		public int GetInt(string name) { return (int)GetFloat(name); }

		// The names of the texture properties that hold or held a texture, in the order they were first set.
		public string[] GetTexturePropertyNames() { return new List<string>(m_Textures.Keys).ToArray(); }

		public void GetTexturePropertyNames(List<string> outNames)
		{
			outNames.Clear();
			outNames.AddRange(m_Textures.Keys);
		}

		public void EnableKeyword(string keyword)
		{
			if (!m_Keywords.Contains(keyword))
				m_Keywords.Add(keyword);
		}

		public void DisableKeyword(string keyword) { m_Keywords.Remove(keyword); }
		public bool IsKeywordEnabled(string keyword) { return m_Keywords.Contains(keyword); }
	}

	public partial class Shader : Object
	{
		static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();
		static readonly Dictionary<string, int> propertyIds = new Dictionary<string, int>();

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

		public static int PropertyToID(string name)
		{
			int id;
			if (!propertyIds.TryGetValue(name, out id))
			{
				id = propertyIds.Count + 1;
				propertyIds[name] = id;
			}
			return id;
		}

		public bool isSupported { get { return true; } }
		public int maximumLOD { get; set; } = -1;
	}

	public partial class Mesh : Object
	{
		Vector3[] m_Vertices = new Vector3[0];
		int[] m_Triangles = new int[0];
		Vector2[] m_Uv = new Vector2[0];
		Vector2[] m_Uv2 = new Vector2[0];
		Vector3[] m_Normals = new Vector3[0];
		Color[] m_Colors = new Color[0];
		Bounds m_Bounds;

		public Mesh() { }

		public Vector3[] vertices
		{
			get { return (Vector3[])m_Vertices.Clone(); }
			set { m_Vertices = (Vector3[])(value ?? new Vector3[0]).Clone(); }
		}

		public int[] triangles
		{
			get { return (int[])m_Triangles.Clone(); }
			set { m_Triangles = (int[])(value ?? new int[0]).Clone(); }
		}

		public Vector2[] uv
		{
			get { return (Vector2[])m_Uv.Clone(); }
			set { m_Uv = (Vector2[])(value ?? new Vector2[0]).Clone(); }
		}

		public Vector2[] uv2
		{
			get { return (Vector2[])m_Uv2.Clone(); }
			set { m_Uv2 = (Vector2[])(value ?? new Vector2[0]).Clone(); }
		}

		public Vector3[] normals
		{
			get { return (Vector3[])m_Normals.Clone(); }
			set { m_Normals = (Vector3[])(value ?? new Vector3[0]).Clone(); }
		}

		public Color[] colors
		{
			get { return (Color[])m_Colors.Clone(); }
			set { m_Colors = (Color[])(value ?? new Color[0]).Clone(); }
		}

		public int vertexCount { get { return m_Vertices.Length; } }
		public int subMeshCount { get { return 1; } set { } }

		public Bounds bounds
		{
			get { return m_Bounds; }
			set { m_Bounds = value; }
		}

		public void Clear()
		{
			m_Vertices = new Vector3[0];
			m_Triangles = new int[0];
			m_Uv = new Vector2[0];
			m_Uv2 = new Vector2[0];
			m_Normals = new Vector3[0];
			m_Colors = new Color[0];
			m_Bounds = new Bounds();
		}

		public void Clear(bool keepVertexLayout) { Clear(); }

		public void RecalculateBounds()
		{
			if (m_Vertices.Length == 0)
			{
				m_Bounds = new Bounds();
				return;
			}
			var b = new Bounds(m_Vertices[0], Vector3.zero);
			foreach (Vector3 v in m_Vertices)
				b.Encapsulate(v);
			m_Bounds = b;
		}

		public void RecalculateNormals()
		{
			var normals = new Vector3[m_Vertices.Length];
			for (int i = 0; i + 2 < m_Triangles.Length; i += 3)
			{
				int a = m_Triangles[i], b = m_Triangles[i + 1], c = m_Triangles[i + 2];
				Vector3 n = Vector3.Cross(m_Vertices[b] - m_Vertices[a], m_Vertices[c] - m_Vertices[a]);
				normals[a] += n;
				normals[b] += n;
				normals[c] += n;
			}
			for (int i = 0; i < normals.Length; i++)
				normals[i] = normals[i].normalized;
			m_Normals = normals;
		}

		public void MarkDynamic() { }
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

		public int fontSize { get; set; }
		public bool dynamic { get { return true; } }

		public bool HasCharacter(char c) { return true; }
	}
}
