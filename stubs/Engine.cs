// Stands in for Unity's engine (no renderer): the object tree, the scripts' Awake, Start and
// Update, messages by name, and the scenes that the host builds in code and steps frame by frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The host's part: the builders of the scenes by name, the scene's root objects and the frames.
	/// </summary>
	public static class Engine
	{
		public static Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static List<GameObject> Roots = new List<GameObject>();
		public static bool QuitRequested;

		internal static string pendingScene;
		internal static List<GameObject> pendingDestroy = new List<GameObject>();

		/// <summary>
		/// Every active object of the scene, parents before their children.
		/// </summary>
		public static List<GameObject> Objects()
		{
			List<GameObject> all = new List<GameObject>();
			foreach (GameObject root in Roots) {
				Collect(root.transform, all);
			}
			return all;
		}

		static void Collect(Transform _transform, List<GameObject> _all)
		{
			if (!_transform.gameObject.activeSelf) {
				return;
			}
			_all.Add(_transform.gameObject);
			foreach (Transform child in _transform.children) {
				Collect(child, _all);
			}
		}

		/// <summary>
		/// One frame: Awake for scripts that came alive, Start before a script's first Update, then
		/// Update; at its end the destroyed objects go and a scene asked for replaces this one.
		/// </summary>
		public static void Step()
		{
			foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>()) {
				if (!b.awoken && b.gameObject.activeInHierarchy) {
					b.awoken = true;
					b.Call("Awake", null);
				}
			}
			foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>()) {
				if (b.awoken && !b.started && b.isActiveAndEnabled) {
					b.started = true;
					b.Call("Start", null);
				}
			}
			foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>()) {
				if (b.started && b.isActiveAndEnabled) {
					b.Call("Update", null);
				}
			}
			foreach (GameObject o in pendingDestroy) {
				if (o.transform.parent != null) {
					o.transform.parent.children.Remove(o.transform);
				}
				Roots.Remove(o);
			}
			pendingDestroy.Clear();
			Input.axes.Clear();
			Input.buttonsDown.Clear();
			if (pendingScene != null) {
				Roots.Clear();
				Action build = Scenes[pendingScene];
				pendingScene = null;
				build();
			}
		}
	}

	public enum SendMessageOptions { DontRequireReceiver }

	public class Object
	{
		public string name;

		/// <summary>
		/// Copies an object tree into the scene; references inside the tree point at the copies.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = ((GameObject)original).Copy(map);
			foreach (Component c in map.Values.OfType<MonoBehaviour>()) {
				for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType) {
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						Object value = f.GetValue(c) as Object;
						if (value != null && map.ContainsKey(value)) {
							f.SetValue(c, map[value]);
						}
					}
				}
			}
			copy.transform.localPosition = position;
			return copy;
		}

		public static void Destroy(Object obj)
		{
			if (obj != null) {
				Engine.pendingDestroy.Add((GameObject)obj);
			}
		}

		/// <summary>
		/// Every active object of type T in the scene, or every component of that type on one.
		/// </summary>
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<Object> all = new List<Object>();
			foreach (GameObject o in Engine.Objects()) {
				all.Add(o);
				all.AddRange(o.components);
			}
			return all.OfType<T>().ToArray();
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public bool activeSelf = true;
		public Transform transform;

		public GameObject(string _name)
		{
			this.name = _name;
			this.transform = this.AddComponent<RectTransform>();
			Engine.Roots.Add(this);
		}

		public GameObject gameObject { get { return this; } }

		public bool activeInHierarchy {
			get { return this.activeSelf && (this.transform.parent == null || this.transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool _value)
		{
			this.activeSelf = _value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.name = this.name;
			c.gameObject = this;
			this.components.Add(c);
			return c;
		}

		public T GetComponent<T>()
		{
			return this.components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// Calls the method of that name, private ones too, on each script of this object.
		/// </summary>
		public void SendMessage(string _methodName, object _value, SendMessageOptions _options)
		{
			foreach (MonoBehaviour b in this.components.OfType<MonoBehaviour>().ToArray()) {
				b.Call(_methodName, _value);
			}
		}

		internal GameObject Copy(Dictionary<Object, Object> _map)
		{
			GameObject copy = new GameObject(this.name);
			_map[this] = copy;
			_map[this.transform] = copy.transform;
			copy.activeSelf = this.activeSelf;
			copy.transform.localPosition = this.transform.localPosition;
			copy.transform.localScale = this.transform.localScale;
			((RectTransform)copy.transform).anchoredPosition = ((RectTransform)this.transform).anchoredPosition;
			foreach (Component c in this.components.Where(c => c != this.transform)) {
				Component k = c.Clone();
				k.gameObject = copy;
				if (k is MonoBehaviour) {
					((MonoBehaviour)k).awoken = ((MonoBehaviour)k).started = false;
				}
				copy.components.Add(k);
				_map[c] = k;
			}
			foreach (Transform child in this.transform.children) {
				child.gameObject.Copy(_map).transform.SetParent(copy.transform, false);
			}
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return this.gameObject.transform; } }

		internal Component Clone()
		{
			return (Component)this.MemberwiseClone();
		}

		public T GetComponent<T>()
		{
			return this.gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>()
		{
			T found = this.GetComponent<T>();
			foreach (Transform child in this.transform.children) {
				if (found == null) {
					found = child.GetComponentInChildren<T>();
				}
			}
			return found;
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		internal Transform parent;
		internal List<Transform> children = new List<Transform>();

		public void SetParent(Transform _parent, bool _worldPositionStays)
		{
			if (this.parent != null) {
				this.parent.children.Remove(this);
			}
			Engine.Roots.Remove(this.gameObject);
			this.parent = _parent;
			_parent.children.Add(this);
		}
	}

	/// <summary>
	/// Every object here has a RectTransform, UI or not.
	/// </summary>
	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;

		public bool isActiveAndEnabled { get { return this.enabled && this.gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		internal void Call(string _method, object _value)
		{
			MethodInfo m = this.GetType().GetMethod(_method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) {
				m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { _value }, null);
			}
		}
	}

	public class Light : Behaviour
	{
		public float intensity = 1f;
	}

	public class Canvas : Behaviour
	{
	}
}
