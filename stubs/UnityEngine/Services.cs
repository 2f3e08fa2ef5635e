// Stand-in for the Unity engine (UnityEngine), not Unity itself: camera, screen, time, input,
// 2D bodies and joints (no physics: the host sends collisions), storage, sound, Android and web.
// What a player would see or hear is printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public Rect rect;
		public Color backgroundColor;

		/// <summary>
		/// The first camera tagged "MainCamera".
		/// </summary>
		public static Camera main => GameObject.all.Where (g => g.tag == "MainCamera").Select (g => g.GetComponent<Camera> ()).FirstOrDefault (c => c);
	}

	public static class Screen
	{
		public static int width = 768, height = 1280;
	}

	public static class Time
	{
		public static float timeScale = 1;

		/// <summary>
		/// Each step of the loop is 0.02 s of game time.
		/// </summary>
		public static float deltaTime => 0.02f;
	}

	public enum KeyCode
	{
		W, UpArrow, E, Y, X
	}

	public static class Input
	{
		// Filled by the host; true for the frame after the key went down or up.
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode> (), up = new HashSet<KeyCode> ();

		public static bool GetKeyDown (KeyCode key) => down.Contains (key);

		public static bool GetKeyUp (KeyCode key) => up.Contains (key);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();

		public static int Range (int minInclusive, int maxExclusive) => random.Next (minInclusive, maxExclusive);
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public bool isKinematic;
	}

	public struct JointMotor2D
	{
		public float motorSpeed, maxMotorTorque;
	}

	/// <summary>
	/// No physics moves it: jointAngle is what the host sets.
	/// </summary>
	public class HingeJoint2D : Component
	{
		public float jointAngle;
		public bool useMotor;
		public JointMotor2D motor;
	}

	public class Collision2D
	{
		public Collision2D (GameObject other)
		{
			gameObject = other;
		}

		public GameObject gameObject { get; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// Kept in a JSON file, so that the next start reads what was saved.
	/// </summary>
	public static class PlayerPrefs
	{
		class Store
		{
			public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int> ();
			public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string> ();
		}

		static string path = "PlayerPrefs.json";
		static Store store;

		/// <summary>
		/// Not Unity's API: the file, which the host sets; setting it reads that file anew.
		/// </summary>
		public static string Path {
			get => path;
			set {
				path = value;
				store = null;
			}
		}

		static Store Data => store ??= File.Exists (path) ? JsonSerializer.Deserialize<Store> (File.ReadAllText (path)) : new Store ();

		public static void SetInt (string key, int value) => Data.Ints [key] = value;

		public static void SetString (string key, string value) => Data.Strings [key] = value;

		public static int GetInt (string key) => Data.Ints.TryGetValue (key, out int value) ? value : 0;

		public static string GetString (string key) => Data.Strings.TryGetValue (key, out string value) ? value : "";

		public static void Save () => File.WriteAllText (path, JsonSerializer.Serialize (Data));
	}

	public static class Application
	{
		public static void OpenURL (string url) => Console.WriteLine ("OpenURL: " + url);

		public static void Quit ()
		{
			Console.WriteLine ("Quit");
			Host.Quitting = true;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public bool isPlaying { get; private set; }

		public void Play ()
		{
			Console.WriteLine ("Sound: " + clip?.name);
			isPlaying = true;
		}

		public void Stop ()
		{
			if (isPlaying) {
				Console.WriteLine ("Sound stopped: " + clip?.name);
			}
			isPlaying = false;
		}
	}

	/// <summary>
	/// No Java here: the object keeps the calls made on it, a static field reads as its name,
	/// and startActivity prints what it is handed.
	/// </summary>
	public class AndroidJavaObject
	{
		readonly string description;
		readonly List<string> calls = new List<string> ();

		public AndroidJavaObject (string className, params object[] args)
		{
			description = className;
		}

		public void Call (string methodName, params object[] args)
		{
			calls.Add (methodName + "(" + string.Join (", ", args) + ")");
			if (methodName == "startActivity") {
				Console.WriteLine ("startActivity: " + args [0]);
			}
		}

		// A Java call that returns an object returns this one, as the Intent's setters do.
		public T Call<T> (string methodName, params object[] args)
		{
			Call (methodName, args);
			return this is T self ? self : default;
		}

		public T GetStatic<T> (string fieldName) => Make<T> (description + "." + fieldName);

		public T CallStatic<T> (string methodName, params object[] args) => Make<T> (description + "." + methodName + "(" + string.Join (", ", args) + ")");

		static T Make<T> (string text) => (T)(typeof (T) == typeof (string) ? text : (object)new AndroidJavaObject (text));

		public override string ToString () => description + (calls.Count > 0 ? " {" + string.Join ("; ", calls) + "}" : "");
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className)
		{
		}
	}

	/// <summary>
	/// A real HTTP GET. Frames here take no time, so a coroutine that yields it waits for the
	/// answer at its first check.
	/// </summary>
	public class WWW : IEnumerator
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds (10) };
		readonly Task<string> answer;

		public WWW (string url)
		{
			answer = Get (url);
		}

		static async Task<string> Get (string url) => await client.GetStringAsync (url);

		public bool isDone => answer.IsCompleted;

		public string text => answer.IsCompletedSuccessfully ? answer.Result : "";

		public string error => answer.IsFaulted ? answer.Exception.InnerException.Message : null;

		public object Current => null;

		public bool MoveNext ()
		{
			((IAsyncResult)answer).AsyncWaitHandle.WaitOne ();
			return false;
		}

		public void Reset ()
		{
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}
}
