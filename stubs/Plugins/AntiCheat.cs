// Replaces the Anti-Cheat Toolkit (CodeStage.AntiCheat): obscured values kept encrypted in
// memory, prefs stored encrypted in PlayerPrefs, and the detector of values altered in memory.
using System;
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	// The value encrypted, and the plain copy that a memory editor would find and change.
	public struct ObscuredInt
	{
		int key, hidden, fake;

		ObscuredInt (int value)
		{
			key = Detectors.ObscuredCheatingDetector.NewKey ();
			hidden = value ^ key;
			fake = value;
		}

		int Value {
			get {
				int value = hidden ^ key;
				if (Detectors.ObscuredCheatingDetector.isRunning && fake != value)
					Detectors.ObscuredCheatingDetector.Detected ();
				return value;
			}
		}

		public static implicit operator ObscuredInt (int value) { return new ObscuredInt (value); }
		public static implicit operator int (ObscuredInt o) { return o.Value; }
		public override string ToString () { return Value.ToString (); }
	}

	public struct ObscuredFloat
	{
		int key, hidden;
		float fake;

		ObscuredFloat (float value)
		{
			key = Detectors.ObscuredCheatingDetector.NewKey ();
			hidden = BitConverter.SingleToInt32Bits (value) ^ key;
			fake = value;
		}

		float Value {
			get {
				float value = BitConverter.Int32BitsToSingle (hidden ^ key);
				if (Detectors.ObscuredCheatingDetector.isRunning && fake != value)
					Detectors.ObscuredCheatingDetector.Detected ();
				return value;
			}
		}

		public static implicit operator ObscuredFloat (float value) { return new ObscuredFloat (value); }
		public static implicit operator float (ObscuredFloat o) { return o.Value; }
		public override string ToString () { return Value.ToString (); }
	}

	// Each value is stored XOR-ed with a key drawn from its name, as base64, with a type mark.
	public static class ObscuredPrefs
	{
		public static int GetInt (string key) { return GetInt (key, 0); }
		public static int GetInt (string key, int defaultValue)
		{
			byte[] data = Read (key, 'i');
			return data == null ? defaultValue : BitConverter.ToInt32 (data, 1);
		}
		public static void SetInt (string key, int value) { Write (key, 'i', BitConverter.GetBytes (value)); }
		public static float GetFloat (string key) { return GetFloat (key, 0f); }
		public static float GetFloat (string key, float defaultValue)
		{
			byte[] data = Read (key, 'f');
			return data == null ? defaultValue : BitConverter.ToSingle (data, 1);
		}
		public static void SetFloat (string key, float value) { Write (key, 'f', BitConverter.GetBytes (value)); }
		public static void Save () { PlayerPrefs.Save (); }

		static void Write (string key, char type, byte[] value)
		{
			byte[] data = new byte[value.Length + 1];
			data[0] = (byte)type;
			value.CopyTo (data, 1);
			PlayerPrefs.SetString (key, Convert.ToBase64String (Crypt (key, data)));
		}

		static byte[] Read (string key, char type)
		{
			if (!PlayerPrefs.HasKey (key))
				return null;
			try {
				byte[] data = Crypt (key, Convert.FromBase64String (PlayerPrefs.GetString (key)));
				return data.Length == 5 && data[0] == type ? data : null;
			} catch (FormatException) {
				return null;
			}
		}

		static byte[] Crypt (string key, byte[] data)
		{
			uint k = 2166136261;
			foreach (char c in key)
				k = (k ^ c) * 16777619;
			byte[] result = new byte[data.Length];
			for (int i = 0; i < data.Length; i++) {
				k = k * 1103515245 + 12345;
				result[i] = (byte)(data[i] ^ (k >> 16));
			}
			return result;
		}
	}
}

namespace CodeStage.AntiCheat.Detectors
{
	public static class ObscuredCheatingDetector
	{
		static Action callback;
		static System.Random keys = new System.Random ();
		public static bool isRunning { get { return callback != null; } }

		public static void StartDetection (Action callback) { ObscuredCheatingDetector.callback = callback; }

		internal static int NewKey () { return keys.Next (1, int.MaxValue); }

		// Calls back once, then stops, as the toolkit's detector does.
		internal static void Detected ()
		{
			Action c = callback;
			callback = null;
			if (c != null) {
				Debug.Log ("ObscuredCheatingDetector: an obscured value was altered in memory");
				c ();
			}
		}
	}
}
