// Part of the stand-in for the Unity engine: Input (the host's pointer and back key), KeyCode, Physics
// (a ray hits the collider the host points at), RaycastHit, LayerMask, Camera (a plain orthographic view
// along +z), Screen (1280x720) and Time (fixed frames of 1/30 s).
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		Escape = 27
	}

	public static partial class Input
	{
		public static Vector3 mousePosition
		{
			get { return Host.MousePosition; }
		}

		/// <summary>
		/// Only button 0 ever reads as pressed; Unity also reports the right and middle buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && Host.mouseDown;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && Host.mouseUp;
		}

		public static bool GetMouseButton(int button)
		{
			return button == 0 && Host.mouseHeld;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return key == KeyCode.Escape && Host.escapeDown;
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return key == KeyCode.Escape && Host.escapeUp;
		}
	}

	public partial struct RaycastHit
	{
		internal Collider m_Collider;
		internal Vector2 m_UV;

		public Collider collider
		{
			get { return m_Collider; }
		}

		public Transform transform
		{
			get { return m_Collider == null ? null : m_Collider.transform; }
		}

		public Vector2 textureCoord
		{
			get { return m_UV; }
		}
	}

	public static partial class Physics
	{
		const int DefaultRaycastLayers = -5;

		// The ray hits the collider of the object the host points at, when that collider is enabled, its
		// object active and its layer in the mask; the hit's texture coordinate is the host's.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			Collider collider = Host.PointerColliderHit(layerMask);
			if (collider == null)
				return false;
			hitInfo.m_Collider = collider;
			hitInfo.m_UV = Host.pointerUV;
			return true;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			return Raycast(ray, out hitInfo, maxDistance, DefaultRaycastLayers);
		}
	}

	public partial struct LayerMask
	{
		static readonly Dictionary<string, int> layers = new Dictionary<string, int>
		{
			{ "Default", 0 },
			{ "NokatMaska", 8 },
			{ "NokatMaskaDisabled", 9 },
		};

		/// <summary>
		/// Any other name gives -1, where Unity also resolves every layer set up in the project.
		/// </summary>
		public static int NameToLayer(string layerName)
		{
			int layer;
			return layerName != null && layers.TryGetValue(layerName, out layer) ? layer : -1;
		}
	}


	public sealed partial class Camera : Behaviour
	{
		float? m_Aspect;

		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public float fieldOfView { get; set; } = 60f;
		public Color backgroundColor { get; set; } = new Color(0.19215687f, 0.3019608f, 0.4745098f, 0f);
		public DepthTextureMode depthTextureMode { get; set; }

		public float aspect
		{
			get { return m_Aspect ?? (float)Screen.width / Screen.height; }
			set { m_Aspect = value; }
		}

		public static Camera main
		{
			get
			{
				// Looks the camera up by object name; Unity takes the first enabled camera tagged
				// MainCamera.
				GameObject go = GameObject.Find("Main Camera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		/// <summary>
		/// Ignores orthographic, fieldOfView and rotation and always maps orthographically; Unity
		/// projects in perspective when orthographic is false.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			float halfHeight = orthographicSize;
			float halfWidth = orthographicSize * aspect;
			return new Vector3(
				c.x + (position.x / Screen.width * 2f - 1f) * halfWidth,
				c.y + (position.y / Screen.height * 2f - 1f) * halfHeight,
				c.z + position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			float halfHeight = orthographicSize;
			float halfWidth = orthographicSize * aspect;
			return new Vector3(
				((position.x - c.x) / halfWidth + 1f) / 2f * Screen.width,
				((position.y - c.y) / halfHeight + 1f) / 2f * Screen.height,
				position.z - c.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 origin = ScreenToWorldPoint(new Vector3(position.x, position.y, 0f));
			return new Ray(origin, new Vector3(0f, 0f, 1f));
		}
	}

	public sealed partial class Screen
	{
		public static int width
		{
			get { return 1280; }
		}

		public static int height
		{
			get { return 720; }
		}
	}

	public partial class Time
	{
		public static float deltaTime
		{
			get { return Host.FrameTime; }
		}

		public static float time
		{
			get { return Host.time; }
		}

		public static float realtimeSinceStartup
		{
			get { return Host.time; }
		}
	}
}
