// Part of the stand-in for the Unity engine: the plain components the game gets from its objects
// (colliders, renderers and their materials, text, particles, lines, meshes) and RequireComponent.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed partial class RequireComponent : Attribute
	{
		public Type m_Type0;

		public RequireComponent(Type requiredComponent)
		{
			m_Type0 = requiredComponent;
		}
	}

	public enum DepthTextureMode
	{
		None = 0,
		Depth = 1
	}

	// ---- colliders ----

	public partial class Collider : Component
	{
		bool m_Enabled = true;

		public bool enabled
		{
			get { return m_Enabled; }
			set { m_Enabled = value; }
		}

		// A unit box scaled by the object's scale, around its position.
		public Bounds bounds
		{
			get
			{
				Vector3 s = transform.localScale;
				return new Bounds(transform.position, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
			}
		}
	}

	public partial class BoxCollider : Collider
	{
	}

	public partial class MeshCollider : Collider
	{
		public Mesh sharedMesh { get; set; }
	}

	// ---- renderers ----

	public partial class Renderer : Component
	{
		bool m_Enabled = true;
		Material[] m_Materials = new Material[1];
		bool[] m_Owned = new bool[1];

		public bool enabled
		{
			get { return m_Enabled; }
			set { m_Enabled = value; }
		}

		public Material sharedMaterial
		{
			get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
			set { SetMaterial(value); }
		}

		// The renderer's own copy of its material, made on first access (as Unity does).
		public Material material
		{
			get
			{
				EnsureFirstSlot();
				return Own(0);
			}
			set { SetMaterial(value); }
		}

		public Material[] materials
		{
			get
			{
				Material[] result = new Material[m_Materials.Length];
				for (int i = 0; i < result.Length; i++)
					result[i] = Own(i);
				return result;
			}
			set
			{
				m_Materials = value == null ? new Material[0] : (Material[])value.Clone();
				m_Owned = new bool[m_Materials.Length];
			}
		}

		void SetMaterial(Material value)
		{
			EnsureFirstSlot();
			m_Materials[0] = value;
			m_Owned[0] = false;
		}

		// An empty materials array (materials = null or {}) gets back one empty slot.
		void EnsureFirstSlot()
		{
			if (m_Materials.Length == 0)
			{
				m_Materials = new Material[1];
				m_Owned = new bool[1];
			}
		}

		Material Own(int index)
		{
			if (!m_Owned[index] || m_Materials[index] == null)
			{
				Material source = m_Materials[index];
				Material copy;
				if (source == null)
				{
					copy = new Material(Shader.Find("Standard"));
					copy.name = "Default-Material (Instance)";
				}
				else
				{
					copy = new Material(source);
					copy.name = source.name.EndsWith(" (Instance)") ? source.name : source.name + " (Instance)";
				}
				m_Materials[index] = copy;
				m_Owned[index] = true;
			}
			return m_Materials[index];
		}

		// Around the object's position: a TextMesh's size grows with its longest line and characterSize,
		// a sprite's with the sprite, anything else is a unit quad; all times the object's scale.
		public Bounds bounds
		{
			get
			{
				Vector3 s = transform.localScale;
				Vector3 size = new Vector3(1f, 1f, 0f);
				Vector3 offset = new Vector3(0f, 0f, 0f);
				TextMesh text = GetComponent<TextMesh>();
				SpriteRenderer sprite = this as SpriteRenderer;
				if (text != null)
					size = text.Size();
				else if (sprite != null && sprite.sprite != null)
				{
					Bounds b = sprite.sprite.bounds;
					size = b.size;
					offset = b.center;
				}
				Vector3 scaled = new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z));
				Vector3 p = transform.position;
				return new Bounds(new Vector3(p.x + offset.x * s.x, p.y + offset.y * s.y, p.z + offset.z * s.z), scaled);
			}
		}

		internal override Component CloneComponent()
		{
			Renderer copy = (Renderer)base.CloneComponent();
			copy.m_Materials = (Material[])m_Materials.Clone();
			copy.m_Owned = new bool[m_Materials.Length];
			return copy;
		}
	}

	public partial class MeshRenderer : Renderer
	{
	}

	public sealed partial class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
	}

	public sealed partial class LineRenderer : Renderer
	{
		List<Vector3> m_Positions = new List<Vector3>();

		public void SetPosition(int index, Vector3 position)
		{
			while (m_Positions.Count <= index)
				m_Positions.Add(new Vector3(0f, 0f, 0f));
			m_Positions[index] = position;
		}

		internal override Component CloneComponent()
		{
			LineRenderer copy = (LineRenderer)base.CloneComponent();
			copy.m_Positions = new List<Vector3>(m_Positions);
			return copy;
		}
	}

	public sealed partial class MeshFilter : Component
	{
		public Mesh mesh { get; set; }
	}

	// ---- text ----

	[RequireComponent(typeof(MeshRenderer))]
	public sealed partial class TextMesh : Component
	{
		public string text { get; set; } = "";
		public Font font { get; set; }
		public float characterSize { get; set; } = 1f;

		// Width of a character and height of a line at characterSize 1.
		const float CharacterWidth = 0.5f, LineHeight = 1f;

		internal Vector3 Size()
		{
			string[] lines = (text ?? "").Split('\n');
			int longest = 0;
			foreach (string line in lines)
				longest = Math.Max(longest, line.TrimEnd('\r').Length);
			return new Vector3(longest * CharacterWidth * characterSize, lines.Length * LineHeight * characterSize, 0f);
		}
	}

	public sealed partial class GUIText : Behaviour
	{
		public string text { get; set; } = "";
	}

	// ---- particles ----

	public sealed partial class ParticleSystem : Component
	{
		internal int emitted;

		public void Emit(int count)
		{
			emitted += count;
		}
	}
}

// Farbanje.cs says `using UnityEngine.Rendering;` without using anything of it: the namespace only has to exist.
namespace UnityEngine.Rendering
{
	public enum ShadowCastingMode
	{
		Off = 0,
		On = 1
	}
}
