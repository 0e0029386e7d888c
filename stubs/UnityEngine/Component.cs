// Part of the stand-in for the Unity engine: Component, Behaviour, MonoBehaviour (coroutines, Invoke) and
// Transform (hierarchy, position, rotation, scale).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class Component : Object
	{
		internal GameObject gameObjectValue;

		public GameObject gameObject
		{
			get { return gameObjectValue; }
		}

		public Transform transform
		{
			get { return gameObjectValue == null ? null : gameObjectValue.transform; }
		}

		public override string name
		{
			get { return gameObjectValue == null ? base.name : gameObjectValue.name; }
			set
			{
				if (gameObjectValue == null)
					base.name = value;
				else
					gameObjectValue.name = value;
			}
		}

		public T GetComponent<T>()
		{
			return gameObjectValue.GetComponent<T>();
		}

		// The copy Instantiate gives an engine component (a script is copied field by field by the host).
		internal virtual Component CloneComponent()
		{
			Component copy = (Component)MemberwiseClone();
			copy.isDestroyed = false;
			copy.gameObjectValue = null;
			return copy;
		}
	}

	public partial class Behaviour : Component
	{
		internal bool enabledValue = true;

		public bool enabled
		{
			get { return enabledValue; }
			set
			{
				if (enabledValue == value)
					return;
				enabledValue = value;
				Host.EnabledChanged(this);
			}
		}
	}

	public partial class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Host.StartCoroutine(this, routine, null);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return Host.StartCoroutine(this, methodName, null, false);
		}

		public Coroutine StartCoroutine(string methodName, object value)
		{
			return Host.StartCoroutine(this, methodName, value, true);
		}

		public void StopCoroutine(string methodName)
		{
			Host.StopCoroutines(this, methodName, null);
		}

		public void StopCoroutine(IEnumerator routine)
		{
			Host.StopCoroutines(this, null, routine);
		}

		public void Invoke(string methodName, float time)
		{
			Host.AddInvoke(this, methodName, time);
		}

		public void CancelInvoke(string methodName)
		{
			Host.CancelInvokes(this, methodName);
		}
	}

	public partial class Transform : Component, IEnumerable
	{
		internal Transform parentValue;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 localPositionValue = new Vector3(0f, 0f, 0f);
		Quaternion localRotationValue = Quaternion.identity;
		Vector3 localScaleValue = new Vector3(1f, 1f, 1f);

		internal Transform()
		{
		}

		// ---- hierarchy ----

		public Transform parent
		{
			get { return parentValue; }
			set { SetParentKeepingWorld(value); }
		}

		void SetParentKeepingWorld(Transform newParent)
		{
			if (ReferenceEquals(newParent, parentValue))
				return;
			for (Transform t = newParent; t != null; t = t.parentValue)
				if (ReferenceEquals(t, this))
					return;
			Vector3 worldPosition = position;
			Quaternion worldRotation = rotation;
			bool was = gameObject.activeInHierarchy;
			if (parentValue != null)
				parentValue.children.Remove(this);
			parentValue = newParent;
			if (newParent != null)
				newParent.children.Add(this);
			position = worldPosition;
			rotation = worldRotation;
			bool now = gameObject.activeInHierarchy;
			if (was != now)
				Host.ActiveChanged(gameObject, now);
		}

		// The copy Instantiate makes: hang it under the same parent with the same local values.
		internal void AttachCopy(Transform parentOfCopy)
		{
			parentValue = parentOfCopy;
			if (parentOfCopy != null)
				parentOfCopy.children.Add(this);
		}

		internal void CopyLocalValuesFrom(Transform other)
		{
			localPositionValue = other.localPositionValue;
			localRotationValue = other.localRotationValue;
			localScaleValue = other.localScaleValue;
		}

		internal void DetachFromParent()
		{
			if (parentValue != null)
				parentValue.children.Remove(this);
			parentValue = null;
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			// Unity reports this case with a UnityException carrying the same message, but this
			// stub throws IndexOutOfRangeException.
			if (index < 0 || index >= children.Count)
				throw new IndexOutOfRangeException("Transform child out of bounds");
			return children[index];
		}

		public Transform FindChild(string name)
		{
			if (name == null)
				return null;
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				Transform found = null;
				foreach (Transform child in t.children)
					if (child.name == part)
					{
						found = child;
						break;
					}
				if (found == null)
					return null;
				t = found;
			}
			return t;
		}

		public IEnumerator GetEnumerator()
		{
			return new List<Transform>(children).GetEnumerator();
		}

		// ---- position, rotation, scale ----
		// World position = parent's world position + local position (parents' rotation and scale do not
		// move their children); world rotation = parent's world rotation * local rotation.

		public Vector3 localPosition
		{
			get { return localPositionValue; }
			set { localPositionValue = value; }
		}

		/// <summary>
		/// Unity runs a child's local position through the parent's rotation and scale. This stub
		/// only adds the offsets, so under a rotated or scaled parent the world position differs
		/// from Unity's.
		/// </summary>
		public Vector3 position
		{
			get
			{
				if (parentValue == null)
					return localPositionValue;
				Vector3 p = parentValue.position;
				return new Vector3(p.x + localPositionValue.x, p.y + localPositionValue.y, p.z + localPositionValue.z);
			}
			set
			{
				if (parentValue == null)
				{
					localPositionValue = value;
					return;
				}
				Vector3 p = parentValue.position;
				localPositionValue = new Vector3(value.x - p.x, value.y - p.y, value.z - p.z);
			}
		}

		public Vector3 localScale
		{
			get { return localScaleValue; }
			set { localScaleValue = value; }
		}

		public Quaternion rotation
		{
			get { return parentValue == null ? localRotationValue : Multiply(parentValue.rotation, localRotationValue); }
			set
			{
				Quaternion q = Normalized(value);
				localRotationValue = parentValue == null ? q : Normalized(Multiply(Inverse(parentValue.rotation), q));
			}
		}

		public Vector3 eulerAngles
		{
			get { return ToEuler(rotation); }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 localEulerAngles
		{
			get { return ToEuler(localRotationValue); }
			set { localRotationValue = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public void Rotate(Vector3 axis, float angle, Space relativeTo)
		{
			Quaternion turn = AxisAngle(axis, angle);
			if (relativeTo == Space.World)
				rotation = Multiply(turn, rotation);
			else
				localRotationValue = Normalized(Multiply(localRotationValue, turn));
		}

		// ---- quaternion arithmetic (Unity's conventions: Euler order Z, X, Y) ----

		static Quaternion Make(double x, double y, double z, double w)
		{
			Quaternion q = new Quaternion();
			q.x = (float)x;
			q.y = (float)y;
			q.z = (float)z;
			q.w = (float)w;
			return q;
		}

		static Quaternion Normalized(Quaternion q)
		{
			double n = Math.Sqrt((double)q.x * q.x + (double)q.y * q.y + (double)q.z * q.z + (double)q.w * q.w);
			if (n < 1e-12)
				return Quaternion.identity;
			return Make(q.x / n, q.y / n, q.z / n, q.w / n);
		}

		static Quaternion Multiply(Quaternion a, Quaternion b)
		{
			return Make(
				(double)a.w * b.x + (double)a.x * b.w + (double)a.y * b.z - (double)a.z * b.y,
				(double)a.w * b.y + (double)a.y * b.w + (double)a.z * b.x - (double)a.x * b.z,
				(double)a.w * b.z + (double)a.z * b.w + (double)a.x * b.y - (double)a.y * b.x,
				(double)a.w * b.w - (double)a.x * b.x - (double)a.y * b.y - (double)a.z * b.z);
		}

		static Quaternion Inverse(Quaternion q)
		{
			return Make(-q.x, -q.y, -q.z, q.w);
		}

		static Quaternion AxisAngle(Vector3 axis, float degrees)
		{
			double n = Math.Sqrt((double)axis.x * axis.x + (double)axis.y * axis.y + (double)axis.z * axis.z);
			if (n < 1e-12)
				return Quaternion.identity;
			double half = degrees * Math.PI / 360.0;
			double s = Math.Sin(half) / n;
			return Make(axis.x * s, axis.y * s, axis.z * s, Math.Cos(half));
		}

		static Vector3 ToEuler(Quaternion q)
		{
			double x = q.x, y = q.y, z = q.z, w = q.w;
			double sinX = 2.0 * (w * x - y * z);
			double ex, ey, ez;
			if (Math.Abs(sinX) >= 0.999999)
			{
				ex = Math.Sign(sinX) * Math.PI / 2.0;
				ey = Math.Atan2(2.0 * (x * z - w * y) * -Math.Sign(sinX), 1.0 - 2.0 * (y * y + z * z));
				ez = 0.0;
			}
			else
			{
				ex = Math.Asin(sinX);
				ey = Math.Atan2(2.0 * (w * y + x * z), 1.0 - 2.0 * (x * x + y * y));
				ez = Math.Atan2(2.0 * (w * z + x * y), 1.0 - 2.0 * (x * x + z * z));
			}
			return new Vector3(Degrees360(ex), Degrees360(ey), Degrees360(ez));
		}

		static float Degrees360(double radians)
		{
			double d = radians * 180.0 / Math.PI;
			d %= 360.0;
			if (d < 0)
				d += 360.0;
			if (d >= 359.9999)
				d = 0;
			return (float)d;
		}
	}
}
