// Stand-in for the Unity engine (UnityEngine), not Unity itself: objects, components and
// MonoBehaviour for the game's scripts; it renders nothing and simulates no physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public string name { get; set; }

		// As in Unity, a destroyed object equals null and is false.
		public static implicit operator bool (Object o) => !(o is null) && !o.destroyed;

		public static bool operator == (Object a, Object b) => a ? ReferenceEquals (a, b) : !b;

		public static bool operator != (Object a, Object b) => !(a == b);

		/// <summary>
		/// Clones a GameObject with copies of its components; the clone is active.
		/// </summary>
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject from = original as GameObject;
			GameObject copy = new GameObject (from.name + "(Clone)") { tag = from.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component c in from.components.Skip (1)) {
				copy.Attach ((Component)c.MemberwiseClone ());
			}
			return copy as T;
		}

		/// <summary>
		/// Destroys the object at the end of the frame.
		/// </summary>
		public static void Destroy (Object o) => Host.destroying.Add (o);

		public static void DestroyImmediate (Object o)
		{
			if (!o) {
				return;
			}
			if (o is GameObject g) {
				foreach (GameObject child in GameObject.all.Where (c => c.transform.parent == g.transform).ToList ()) {
					DestroyImmediate (child);
				}
				foreach (Component c in g.components.ToList ()) {
					DestroyImmediate (c);
				}
				GameObject.all.Remove (g);
			} else if (o is Component c) {
				if (c.awoken) {
					Host.Send (c, "OnDestroy");
				}
				Host.Stop (r => r.owner == c);
				c.gameObject.components.Remove (c);
				Host.components.Remove (c);
			}
			o.destroyed = true;
		}

		public static void DontDestroyOnLoad (Object o)
		{
			// There is one scene and it is never unloaded.
		}
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject> ();
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;

		public string tag = "Untagged";

		public Transform transform { get; }

		public GameObject (string name)
		{
			this.name = name;
			components.Add (transform = new Transform { gameObject = this });
			all.Add (this);
		}

		public bool activeSelf => active;

		public bool activeInHierarchy => active && (!transform.parent || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Showing wakes the components below; hiding stops their coroutines.
		/// </summary>
		public void SetActive (bool value)
		{
			active = value;
			Host.Wake ();
			Host.Stop (r => !r.owner.gameObject.activeInHierarchy);
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		public T[] GetComponents<T> () => components.OfType<T> ().ToArray ();

		public T[] GetComponentsInChildren<T> (bool includeInactive) =>
			all.Where (g => g.IsUnder (this) && (includeInactive || g.activeInHierarchy)).SelectMany (g => g.components.OfType<T> ()).ToArray ();

		bool IsUnder (GameObject g) => this == g || transform.parent && transform.parent.gameObject.IsUnder (g);

		public T AddComponent<T> () where T : Component, new () => (T)Attach (new T ());

		internal Component Attach (Component c)
		{
			c.gameObject = this;
			c.awoken = c.started = false;
			components.Add (c);
			Host.components.Add (c);
			Host.Wake ();
			return c;
		}

		/// <summary>
		/// The first active object of that name.
		/// </summary>
		public static GameObject Find (string name) => all.FirstOrDefault (g => g.name == name && g.activeInHierarchy);

		/// <summary>
		/// Calls the method of that name, private ones too, on every component of this object.
		/// </summary>
		public void SendMessage (string methodName, object value = null)
		{
			foreach (Component c in components.ToList ()) {
				Host.Send (c, methodName, value);
			}
		}
	}

	public class Component : Object
	{
		internal bool awoken, started;

		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Runs the routine at once to its first yield; the loop resumes it.
		/// </summary>
		public void StartCoroutine (IEnumerator routine) => Host.Start (this, routine);

		public void StopCoroutine (IEnumerator routine) => Host.Stop (r => r.owner == this && r.root == routine);

		public void StopAllCoroutines () => Host.Stop (r => r.owner == this);

		public static void print (object message) => Console.WriteLine (message);
	}

	public class Transform : Component
	{
		public Vector3 position { get; set; }

		public Quaternion rotation { get; set; }

		public Transform parent { get; set; }

		public void Rotate (float xAngle, float yAngle, float zAngle) =>
			rotation = new Quaternion { eulerAngles = rotation.eulerAngles + new Vector3 (xAngle, yAngle, zAngle) };
	}
}
