// Part of the stand-in for the Unity engine: Object, the base of everything the engine owns
// (null semantics for destroyed objects, Instantiate, Destroy at the end of the frame, DontDestroyOnLoad,
// FindObjectOfType(s)).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public partial class Object
	{
		string objectName = "";
		internal bool isDestroyed;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}

		public override bool Equals(object other)
		{
			Object o = other as Object;
			if (other != null && o == null)
				return false;
			return CompareObjects(this, o);
		}

		public override int GetHashCode()
		{
			return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		}

		static bool IsNull(Object o)
		{
			return ReferenceEquals(o, null) || o.isDestroyed;
		}

		static bool CompareObjects(Object a, Object b)
		{
			bool aNull = IsNull(a), bNull = IsNull(b);
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator ==(Object x, Object y)
		{
			return CompareObjects(x, y);
		}

		public static bool operator !=(Object x, Object y)
		{
			return !CompareObjects(x, y);
		}

		public static implicit operator bool(Object exists)
		{
			return !IsNull(exists);
		}

		// ---- Instantiate ----

		public static Object Instantiate(Object original)
		{
			if (IsNull(original))
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject go = original as GameObject;
			if (go != null)
				return Host.InstantiateGameObject(go);
			Component c = original as Component;
			if (c != null)
			{
				GameObject copy = Host.InstantiateGameObject(c.gameObject);
				return copy.GetComponent(c.GetType());
			}
			Object clone = (Object)original.MemberwiseClone();
			clone.isDestroyed = false;
			CopyContainerFields(clone, original.GetType());
			clone.name = original.name + "(Clone)";
			return clone;
		}

		// A plain copy shares arrays and collections with its original: give the copy its own
		// (a copied Texture2D gets its own pixels, a Material its own properties).
		internal static void CopyContainerFields(object clone, Type type)
		{
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(clone);
					if (value == null)
						continue;
					Type ft = value.GetType();
					if (value is Array)
						f.SetValue(clone, ((Array)value).Clone());
					else if (ft.IsGenericType && (ft.GetGenericTypeDefinition() == typeof(List<>) || ft.GetGenericTypeDefinition() == typeof(Dictionary<,>)))
						f.SetValue(clone, Activator.CreateInstance(ft, value));
				}
			}
		}

		// ---- Destroy ----

		public static void Destroy(Object obj)
		{
			if (IsNull(obj))
				return;
			Host.QueueDestroy(obj);
		}

		public static void DestroyObject(Object obj)
		{
			Destroy(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (go == null && target is Component)
				go = ((Component)target).gameObject;
			if (go == null)
				return;
			if (go.transform.parent != null)
			{
				Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
				return;
			}
			go.keptOnLoad = true;
		}

		// ---- Find ----

		public static Object FindObjectOfType(Type type)
		{
			Object[] found = FindObjectsOfType(type);
			return found.Length > 0 ? found[0] : null;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> result = new List<Object>();
			foreach (GameObject go in Host.LiveObjects())
			{
				if (!go.activeInHierarchy)
					continue;
				// Asked for typeof(Object) or typeof(GameObject), this adds only the active
				// GameObjects and none of their components; Unity's
				// FindObjectsOfType(typeof(Object)) also returns components and other loaded
				// objects.
				if (type.IsAssignableFrom(typeof(GameObject)))
				{
					result.Add(go);
					continue;
				}
				foreach (Component c in go.components)
					if (type.IsInstanceOfType(c) && !c.isDestroyed)
						result.Add(c);
			}
			return result.ToArray();
		}
	}
}
