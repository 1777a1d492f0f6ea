// Stand-in for the Unity engine (not on these machines): the object model the scripts use,
// with look-ups that see active scene objects only and Instantiate's deep clone.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine {

	public class Object {
		public string name;

		/// <summary>
		/// Clones the hierarchy and every component's fields; references to objects inside the
		/// original point at the clone's own objects, persistent calls too.
		/// </summary>
		public static Object Instantiate (Object original) {
			var map = new Dictionary<Object, Object> ();
			// Only a GameObject can be passed here, since a Component throws on the cast; Unity
			// instead clones the component's whole object.
			var clone = ((GameObject)original).Copy (null, map);
			clone.name += "(Clone)";
			foreach (var pair in map.Where (p => p.Key is Component))
				for (var type = pair.Key.GetType (); type != typeof(Object); type = type.BaseType)
					foreach (var field in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						field.SetValue (pair.Value, Remap (field.GetValue (pair.Key), map));
			Engine.Roots.Add (clone);
			return clone;
		}

		internal static object Remap (object value, Dictionary<Object, Object> map) {
			if (value is Object o && map.TryGetValue (o, out var clone))
				return clone;
			return value is UnityEvent e ? e.Clone (map) : value;
		}

		/// <summary>
		/// Only a GameObject is handled, and it is just unhooked from its parent or the roots at
		/// once; Unity also destroys components and delays destruction until after the current
		/// Update.
		/// </summary>
		public static void Destroy (Object obj) {
			(obj as GameObject)?.Detach ();
		}

		public static void DontDestroyOnLoad (Object target) {
			((GameObject)target).keep = true;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		internal bool keep;
		internal GameObject parent;
		internal readonly List<GameObject> children = new List<GameObject> ();
		readonly List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			// Every object gets a RectTransform here, where Unity gives a plain Transform to
			// objects not made for UI.
			AddComponent<RectTransform> ();
			Engine.Roots.Add (this);
		}

		GameObject () {
		}

		public GameObject gameObject => this;
		public Transform transform => (Transform)components[0];
		/// <summary>False for prefabs and destroyed objects, which are in no scene.</summary>
		public bool activeInHierarchy => activeSelf && (parent == null ? Engine.Roots.Contains (this) : parent.activeInHierarchy);

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T GetComponentInChildren<T> () {
			if (!activeInHierarchy)
				return default;
			return GetComponent<T> () ?? children.Select (c => c.GetComponentInChildren<T> ()).FirstOrDefault (c => c != null);
		}

		/// <summary>A new component gets the serializer's defaults: strings "" and empty lists.</summary>
		public T AddComponent<T> () where T : Component, new() {
			var component = new T ();
			foreach (var field in typeof(T).GetFields ().Where (f => f.GetValue (component) == null))
				if (field.FieldType == typeof(string))
					field.SetValue (component, "");
				else if (field.FieldType.IsGenericType && field.FieldType.GetGenericTypeDefinition () == typeof(List<>))
					field.SetValue (component, Activator.CreateInstance (field.FieldType));
			return (T)Attach (component);
		}

		internal void Detach () {
			(parent == null ? Engine.Roots : parent.children).Remove (this);
		}

		Component Attach (Component component) {
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		internal GameObject Copy (GameObject parent, Dictionary<Object, Object> map) {
			var copy = new GameObject { name = name, tag = tag, activeSelf = activeSelf, parent = parent };
			map[this] = copy;
			foreach (var component in components)
				map[component] = copy.Attach ((Component)Activator.CreateInstance (component.GetType ()));
			foreach (var child in children)
				copy.children.Add (child.Copy (copy, map));
			return copy;
		}

		/// <summary>The active objects of the list and their active children, depth first.</summary>
		internal static IEnumerable<GameObject> Active (IEnumerable<GameObject> list) {
			return list.Where (g => g.activeSelf).SelectMany (g => Active (g.children).Prepend (g));
		}

		internal IEnumerable<MonoBehaviour> Behaviours => components.OfType<MonoBehaviour> ();

		public static GameObject Find (string name) {
			return Active (Engine.Roots).FirstOrDefault (g => g.name == name);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return Active (Engine.Roots).FirstOrDefault (g => g.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Active (Engine.Roots).Where (g => g.tag == tag).ToArray ();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		public T GetComponentInChildren<T> () {
			return gameObject.GetComponentInChildren<T> ();
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 eulerAngles;
		public Transform parent => gameObject.parent?.transform;
		public int childCount => gameObject.children.Count;

		public Transform GetChild (int index) {
			return gameObject.children[index].transform;
		}

		/// <summary>
		/// worldPositionStays is ignored and position is kept; in Unity, true adjusts the local
		/// values so the world position stays.
		/// </summary>
		public void SetParent (Transform newParent, bool worldPositionStays) {
			gameObject.Detach ();
			gameObject.parent = newParent?.gameObject;
			(newParent == null ? Engine.Roots : newParent.gameObject.children).Add (gameObject);
		}

		public void Rotate (Vector3 eulers) {
			eulerAngles = new Vector3 (eulerAngles.x + eulers.x, eulerAngles.y + eulers.y, eulerAngles.z + eulers.z);
		}
	}

	public class RectTransform : Transform {
		public Vector2 offsetMin, offsetMax, pivot, sizeDelta;
	}
}
