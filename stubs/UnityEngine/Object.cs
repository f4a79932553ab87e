// Stand-in for the game engine, written for this project: the scene of objects and components.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		internal bool destroyed;

		public static implicit operator bool(Object o) => o != null && !o.destroyed;

		/// <summary>
		/// Destruction happens at once here, unlike Unity, which destroys objects at the end of the
		/// current frame.
		/// </summary>
		public static void Destroy(Object o)
		{
			if (o is GameObject g && GameObject.scene.Remove(g))
			{
				g.components.ForEach(c => c.destroyed = true);
			}
			if (o is Component c)
			{
				c.gameObject.components.Remove(c);
			}
			if (o != null)
			{
				o.destroyed = true;
			}
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject ?? (original as Component).gameObject;
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.components.Clear();
			foreach (Component c in source.components)
			{
				Component k = (Component)c.MemberwiseClone();
				k.gameObject = copy;
				copy.components.Add(k);
			}
			copy.transform = copy.GetComponent<Transform>();
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return original is GameObject ? copy as T : copy.components[source.components.IndexOf(original as Component)] as T;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform => gameObject.transform;

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		public bool CompareTag(string tag) => gameObject.tag == tag;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();

		internal List<Component> components = new List<Component>();

		public string tag = "Untagged";

		public bool activeSelf = true;

		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			scene.Add(this);
			transform = AddComponent<Transform>();
		}

		/// <summary>
		/// Only sets the flag: no OnEnable or OnDisable is sent, unlike Unity.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		/// <summary>
		/// No Awake or OnEnable is sent here, unlike Unity; Start waits for the next Engine.Frame.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public static GameObject Find(string name) => scene.Find(g => g.activeSelf && g.name == name);

		public void SendMessage(string method, object value)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
			{
				Engine.Send(b, method, value);
			}
		}
	}

	public class Transform : Component
	{
		public Vector3 position;

		public Quaternion rotation = Quaternion.identity;

		public Vector3 eulerAngles => rotation.eulerAngles;

		public void Translate(Vector3 translation) => position = position + rotation * translation;

		public void Rotate(Vector3 eulers) => rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);

		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			d = d * (1f / d.magnitude);
			rotation = Quaternion.Euler(-MathF.Asin(d.y) * Quaternion.degrees, MathF.Atan2(d.x, d.z) * Quaternion.degrees, 0f);
		}
	}
}
