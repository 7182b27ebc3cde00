// Stand-in for the Unity engine (UnityEngine 4.6): the device's input, on-screen keyboard,
// PlayerPrefs kept in a file, WWW over HttpClient, and the Android Java bridge.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text.Json;

namespace UnityEngine
{
	public enum KeyCode { None, Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	// Set by the host between frames; a key, touch or click lasts for the next frame.
	public static class Input
	{
		static Dictionary<string, float> axes = new Dictionary<string, float> ();
		static KeyCode nextKey, key;
		static Touch[] nextTouches = new Touch[0], current = new Touch[0];
		public static Vector3 acceleration;
		public static Vector3 mousePosition;
		static bool nextMouse, mouse;

		public static float GetAxis (string name)
		{
			float v;
			return axes.TryGetValue (name, out v) ? v : 0f;
		}
		public static bool GetKeyDown (KeyCode k) { return k != KeyCode.None && key == k; }
		public static bool GetMouseButtonDown (int button) { return button == 0 && mouse; }
		public static Touch[] touches { get { return current; } }

		// Host API
		public static void SetAxis (string name, float value) { axes[name] = value; }
		public static void PressKey (KeyCode k) { nextKey = k; }
		public static void TouchAt (Vector2 position)
		{
			Touch t = new Touch ();
			t.position = position;
			t.phase = TouchPhase.Began;
			nextTouches = new Touch[] { t };
			mousePosition = position;
			nextMouse = true;
		}

		internal static void BeginFrame ()
		{
			key = nextKey;
			current = nextTouches;
			mouse = nextMouse;
			nextKey = KeyCode.None;
			nextTouches = new Touch[0];
			nextMouse = false;
		}
		internal static void EndFrame ()
		{
			key = KeyCode.None;
			current = new Touch[0];
			mouse = false;
		}
		internal static void Clear ()
		{
			axes.Clear ();
			acceleration = mousePosition = Vector3.zero;
			nextKey = KeyCode.None;
			nextTouches = new Touch[0];
			nextMouse = false;
			EndFrame ();
		}
	}

	public enum TouchScreenKeyboardType { Default, NumberPad, PhonePad }

	public class TouchScreenKeyboard
	{
		internal static TouchScreenKeyboard current;
		public string text;
		public bool done;

		public static TouchScreenKeyboard Open (string text, TouchScreenKeyboardType type)
		{
			current = new TouchScreenKeyboard ();
			current.text = text;
			return current;
		}

		// Host API: the text is typed after the text the keyboard opened with, and it is done.
		public static bool Type (string text)
		{
			if (current == null)
				return false;
			current.text += text;
			current.done = true;
			current = null;
			return true;
		}
	}

	public static class PlayerPrefs
	{
		// The file the prefs are kept in; null keeps them in memory only.
		public static string FilePath;
		static Dictionary<string, string> values = new Dictionary<string, string> ();

		internal static void Load ()
		{
			values = FilePath != null && File.Exists (FilePath)
				? JsonSerializer.Deserialize<Dictionary<string, string>> (File.ReadAllText (FilePath))
				: new Dictionary<string, string> ();
		}
		public static bool HasKey (string key) { return values.ContainsKey (key); }
		public static string GetString (string key) { return HasKey (key) ? values[key] : ""; }
		public static void SetString (string key, string value) { values[key] = value; }
		public static void Save ()
		{
			if (FilePath != null)
				File.WriteAllText (FilePath, JsonSerializer.Serialize (values));
		}
	}

	// A GET through HttpClient, so the standard http_proxy setting reaches it.
	public sealed class WWW
	{
		System.Threading.Tasks.Task<HttpResponseMessage> request;
		string body = "", failure;
		bool finished;
		// Requests still in flight, let finish when the game quits.
		internal static List<WWW> started = new List<WWW> ();

		public WWW (string url)
		{
			HttpClient client = new HttpClient ();
			client.Timeout = TimeSpan.FromSeconds (10);
			request = client.GetAsync (url);
			started.Add (this);
		}

		public bool isDone {
			get {
				if (!finished && request.IsCompleted)
					Finish ();
				return finished;
			}
		}
		public string error { get { return isDone ? failure : null; } }
		public string text { get { return isDone ? body : ""; } }

		// A yielded request completes before the coroutine goes on (frames here take no real time).
		internal void Wait ()
		{
			try {
				request.Wait ();
			} catch (Exception) {
			}
			Finish ();
		}

		void Finish ()
		{
			if (finished)
				return;
			finished = true;
			if (request.IsFaulted || request.IsCanceled)
				failure = request.Exception == null ? "Request timeout" : request.Exception.GetBaseException ().Message;
			else if (!request.Result.IsSuccessStatusCode)
				failure = (int)request.Result.StatusCode + " " + request.Result.ReasonPhrase;
			else
				body = request.Result.Content.ReadAsStringAsync ().Result;
		}

		// As Unity: UTF-8, space as +.
		public static string EscapeURL (string s) { return System.Net.WebUtility.UrlEncode (s); }
	}

	// Android's Java bridge: records what it is given; startActivity prints the intent.
	public class AndroidJavaObject
	{
		string className;
		List<string> calls = new List<string> ();

		public AndroidJavaObject (string className, params object[] args) { this.className = className; }

		public T GetStatic<T> (string fieldName)
		{
			if (typeof(T) == typeof(string))
				return (T)(object)(className + "." + fieldName);
			return (T)(object)new AndroidJavaObject (className + "." + fieldName);
		}

		public void Call (string methodName, params object[] args)
		{
			Record (methodName, args);
			if (methodName == "startActivity")
				Engine.Print ("[intent] " + args[0]);
		}

		public T Call<T> (string methodName, params object[] args)
		{
			Record (methodName, args);
			return this is T ? (T)(object)this : default(T);
		}

		void Record (string methodName, object[] args)
		{
			calls.Add (methodName + "(" + string.Join (", ", args) + ")");
		}

		public override string ToString () { return className + " " + string.Join (" ", calls); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className) { }
	}
}
