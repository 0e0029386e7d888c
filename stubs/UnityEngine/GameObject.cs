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

		/// <summary>
		/// Unity accepts only layers 0 to 31 and logs an error for anything else, but this stub
		/// stores any int.
		/// </summary>
		public int layer { get; set; }

		public bool activeSelf
		{
			get { return activeSelfValue; }
		}

		public bool activeInHierarchy
		{
			get
			{
				// Unity throws MissingReferenceException when a destroyed object is read, but this
				// stub just reports it as inactive.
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
				if (go.activeInHierarchy && PathMatches(go, path, fromRoot))
					return go;
			return null;
		}

		// The object is named by the last part of the path and its parents by the parts before (fromRoot:
		// the first part names a root).
		internal static bool PathMatches(GameObject go, string[] path, bool fromRoot)
		{
			if (go.name != path[path.Length - 1])
				return false;
			Transform t = go.transform;
			for (int i = path.Length - 2; i >= 0; i--)
			{
				t = t.parentValue;
				if (t == null || t.name != path[i])
					return false;
			}
			return !fromRoot || t.parentValue == null;
		}
	}
}
