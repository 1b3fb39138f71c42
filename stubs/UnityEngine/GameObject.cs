// Stand-in for the Unity engine (not the engine itself): objects, their components and behaviours,
// with only the members that the game's scripts use and what running a scene needs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Component
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class GameObject
	{
		public string name;
		public string tag = "Untagged";
		public Transform transform;
		bool active = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf
		{
			get { return active; }
		}

		// Shown only while its parents are shown too.
		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			active = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.objects.Find(o => o.tag == tag && o.activeInHierarchy);
		}

		// Calls the named method on every behaviour of this object, as the engine calls its messages.
		internal void Send(string method, params object[] args)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
			{
				behaviour.Call(method, args);
			}
		}
	}

	public class MonoBehaviour : Component
	{
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal bool awoken;
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add((this, methodName, time));
		}

		// The engine finds Awake, Start, Update and the other messages by name, private or not.
		internal void Call(string method, params object[] args)
		{
			if (!methods.TryGetValue((GetType(), method), out MethodInfo info))
			{
				info = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				methods[(GetType(), method)] = info;
			}
			info?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	// Turns about the vertical axis only, the one axis that the scripts turn on. A positive turn
	// takes +z toward +x. A child's localPosition is measured from its parent; position is set on
	// objects with no parent, as the scripts do.
	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition;
		float yaw;

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.TransformDirection(localPosition); }
			set { localPosition = value; }
		}

		public Vector3 forward
		{
			get { return TransformDirection(Vector3.forward); }
			set { yaw = (float)(Math.Atan2(value.x, value.z) * 180 / Math.PI); }
		}

		public Vector3 localEulerAngles
		{
			get { return new Vector3(0, (yaw % 360 + 360) % 360, 0); }
			set { yaw = value.y; }
		}

		float worldYaw
		{
			get { return parent == null ? yaw : parent.worldYaw + yaw; }
		}

		public void Rotate(Vector3 eulers)
		{
			yaw += eulers.y;
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			yaw += yAngle;
		}

		public void Translate(Vector3 translation)
		{
			position += TransformDirection(translation);
		}

		public Vector3 TransformDirection(Vector3 direction)
		{
			double angle = worldYaw * Math.PI / 180;
			float cos = (float)Math.Cos(angle);
			float sin = (float)Math.Sin(angle);
			return new Vector3(direction.x * cos + direction.z * sin, direction.y, direction.z * cos - direction.x * sin);
		}
	}
}
