// Stand-in for Unity's objects and player loop (UnityEngine): GameObjects with components, the
// Transform hierarchy, Instantiate and Destroy, and one frame a call. Not the engine; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// Takes effect at the end of the frame.
		public static void Destroy(Object obj) => PlayerLoop.destroying.Add(obj);

		// Copies the object, its children and components; references inside the copy point at the copy.
		public static GameObject Instantiate(GameObject original, Transform parent)
		{
			// Copy clears awoken, so the copies' Awake waits for the next RunFrame; Unity calls
			// Awake inside Instantiate for an active object.
			var map = new Dictionary<Object, Object>();
			var copy = Copy(original, parent, map);
			foreach (var c in map.Values.OfType<Component>())
				for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(c) is Object o && map.TryGetValue(o, out var n))
							f.SetValue(c, n);
			return copy;
		}

		static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(original.name) { tag = original.tag, layer = original.layer };
			copy.SetActive(original.activeSelf);
			map[original] = copy;
			map[original.transform] = copy.transform;
			copy.transform.Attach(parent);
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			foreach (var c in original.components.Skip(1))
			{
				var n = (Component)c.MemberwiseClone();
				n.awoken = n.started = false;
				map[c] = copy.Add(n);
			}
			foreach (var child in original.transform.children.ToList())
				Copy(child.gameObject, copy.transform, map);
			return copy;
		}

		// The active components of the active objects in the scene.
		public static T[] FindObjectsOfType<T>() => PlayerLoop.scene.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToArray();
	}

	public class Component : Object
	{
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour { }

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		bool active = true;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = Add(new Transform());
			PlayerLoop.scene.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) => active = value;
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) => PlayerLoop.scene.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);

		// As Unity's serializer does, a new component's events are there to be wired.
		public T AddComponent<T>() where T : Component, new()
		{
			// Awake waits for the next RunFrame here, whereas Unity calls it inside AddComponent
			// for an active object.
			var c = new T();
			foreach (var f in typeof(T).GetFields())
				if (f.FieldType == typeof(UnityEvent) && f.GetValue(c) == null)
					f.SetValue(c, new UnityEvent());
			return Add(c);
		}

		internal T Add<T>(T c) where T : Component
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		internal readonly List<Transform> children = new List<Transform>();
		public Transform parent { get; private set; }

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : parent.rotation.inverse * (value - parent.position);
		}
		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : parent.rotation.inverse * value;
		}
		public Vector3 eulerAngles => rotation.eulerAngles;
		public Vector3 forward => rotation * new Vector3(0, 0, 1);
		public Vector3 right => rotation * new Vector3(1, 0, 0);
		public Vector3 up => rotation * Vector3.up;

		// Keeps the world pose.
		public void SetParent(Transform parent)
		{
			var (p, r) = (position, rotation);
			Attach(parent);
			(position, rotation) = (p, r);
		}

		internal void Attach(Transform parent)
		{
			this.parent?.children.Remove(this);
			this.parent = parent;
			parent?.children.Add(this);
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
	}

	// The host's part: Unity's player loop, one frame a call.
	public static class PlayerLoop
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Object> destroying = new List<Object>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		// Awake and Start once for each new component, then FixedUpdate and Update, then the
		// Destroys and the scene change.
		public static void RunFrame()
		{
			var all = Object.FindObjectsOfType<Component>();
			foreach (var c in all.Where(c => !c.awoken))
			{
				c.awoken = true;
				Call(c, "Awake");
			}
			foreach (var c in all.Where(c => !c.started && Enabled(c)))
			{
				c.started = true;
				Call(c, "Start");
			}
			// FixedUpdate runs exactly once a frame, just before Update, and LateUpdate is never
			// called; Unity runs FixedUpdate zero or more times a frame and calls LateUpdate after
			// Update.
			foreach (var step in new[] { "FixedUpdate", "Update" })
				foreach (var c in all.Where(c => c.started))
					if (Enabled(c) && c.gameObject.activeInHierarchy)
						Call(c, step);
			Input.EndFrame();
			foreach (var o in destroying)
			{
				if (o is Component c)
					c.gameObject.components.Remove(c);
				else if (o is GameObject g)
				{
					g.transform.Attach(null);
					Remove(g);
				}
			}
			destroying.Clear();
			SceneManager.Switch();
		}

		// Clears the scene, the held keys and the pending scene, for a new run.
		public static void Reset()
		{
			scene.Clear();
			destroying.Clear();
			Input.Reset();
			SceneManager.Reset();
		}

		internal static void Remove(GameObject g)
		{
			scene.Remove(g);
			foreach (var child in g.transform.children)
				Remove(child.gameObject);
		}

		static bool Enabled(Component c) => !(c is Behaviour b) || b.enabled;

		static void Call(Component c, string name)
		{
			if (!methods.TryGetValue((c.GetType(), name), out var m))
				methods[(c.GetType(), name)] = m = c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			m?.Invoke(c, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}
}
