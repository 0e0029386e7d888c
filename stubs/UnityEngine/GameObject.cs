// Part of the stand-in for the Unity engine: GameObject (components, active state, layer, Find, SendMessage).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed partial class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		internal bool keptOnLoad;
		Transform transformValue;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			Host.RegisterObject(this);
			transformValue = new Transform();
			AttachComponent(transformValue);
		}

		// The clone made by Instantiate: its components are copied in afterwards.
		internal GameObject(string name, bool bare)
		{
			this.name = name;
			Host.RegisterObject(this);
		}

		public Transform transform
		{
			get { return transformValue; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public int layer { get; set; }

		public bool activeSelf
		{
			get { return activeSelfValue; }
		}

		public bool activeInHierarchy
		{
			get
			{
				if (isDestroyed || !activeSelfValue)
					return false;
				Transform parent = transformValue == null ? null : transformValue.parentValue;
				return parent == null || parent.gameObject.activeInHierarchy;
			}
		}

		public void SetActive(bool value)
		{
			if (activeSelfValue == value)
				return;
			bool was = activeInHierarchy;
			activeSelfValue = value;
			bool now = activeInHierarchy;
			if (was != now)
				Host.ActiveChanged(this, now);
		}

		// ---- components ----

		internal void AttachComponent(Component c)
		{
			c.gameObjectValue = this;
			if (c is Transform)
				transformValue = (Transform)c;
			components.Add(c);
			Host.RegisterComponent(c);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			Component c = (Component)Activator.CreateInstance(componentType, true);
			AttachComponent(c);
			foreach (object attribute in componentType.GetCustomAttributes(typeof(RequireComponent), true))
			{
				RequireComponent required = (RequireComponent)attribute;
				if (required.m_Type0 != null && GetComponent(required.m_Type0) == null)
					AddComponent(required.m_Type0);
			}
			Host.ComponentAdded(c);
			return c;
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (!c.isDestroyed && type.IsInstanceOfType(c))
					return c;
			return null;
		}

		// ---- messages ----

		public void SendMessage(string methodName)
		{
			Host.SendMessage(this, methodName, null, false);
		}

		public void SendMessage(string methodName, object value)
		{
			Host.SendMessage(this, methodName, value, true);
		}

		// ---- Find ----

		public static GameObject Find(string name)
		{
			if (name == null)
				return null;
			bool fromRoot = name.StartsWith("/");
			string[] path = name.Trim('/').Split('/');
			foreach (GameObject go in Host.LiveObjects())
			{
				if (go.name != path[path.Length - 1] || !go.activeInHierarchy)
					continue;
				Transform t = go.transform;
				bool match = true;
				for (int i = path.Length - 2; i >= 0 && match; i--)
				{
					t = t.parentValue;
					match = t != null && t.name == path[i];
				}
				if (match && fromRoot && t.parentValue != null)
					match = false;
				if (match)
					return go;
			}
			return null;
		}
	}
}
