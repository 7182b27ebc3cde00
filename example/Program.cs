// The engine's part on the stand-in: the build order, each scene's objects (Scenes.cs),
// frames, and typed lines as the device's input. One command a line; see README.md.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Game
{
	// Starts the game at build index 0 with the prefs kept in prefsFile.
	public static void Start (string prefsFile)
	{
		// The prefs file is set before the engine is reset and the build begins, so it is in place
		// when the first scene is filled.
		PlayerPrefs.FilePath = prefsFile;
		Engine.Reset ();
		Engine.SetBuild (Scenes.Build, Scenes.Fill);
		Engine.Begin ();
	}

	// Runs one typed line; false when the game is over (quit, or the game quit).
	public static bool Command (string line)
	{
		// The line splits into at most three parts: the command, its first word and everything
		// after that. For example, "click ui Retry 2" gives click, ui and "Retry 2".
		string[] w = line.Trim ().Split (new char[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return true;
		// Everything after the command with its inner spaces kept. For example, "touch sub_btn"
		// gives "sub_btn".
		string rest = line.Trim ().Substring (w[0].Length).Trim ();
		switch (w[0]) {
		case "frames":
			Engine.Frames (int.Parse (rest));
			break;
		case "click":
			// The first word of w[2] is the method name, and anything after its first space is
			// passed as the one argument. For example, "click ui Retry 2" calls Retry("2"). The
			// call runs inside one engine frame.
			Engine.Frame (() => Click (w[1], w[2].Split (' ')[0], w[2].Contains (" ") ? w[2].Substring (w[2].IndexOf (' ') + 1) : null));
			break;
		case "key":
			// Input only keeps the key as the next key, so it is seen during the next frame.
			Input.PressKey ((KeyCode)Enum.Parse (typeof(KeyCode), rest));
			break;
		case "axis":
			Input.SetAxis (w[1], Number (w[2]));
			break;
		case "tilt":
			// Tilt sets only the x part of the acceleration; y and z become 0.
			Input.acceleration = new Vector3 (Number (rest), 0, 0);
			break;
		case "touch":
			GameObject target = GameObject.Find (rest);
			// The touch lands at the centre of the object's GUITexture screen rectangle and, like
			// a key, lasts for the next frame.
			if (target == null || target.GetComponent<GUITexture> () == null)
				Engine.Print ("no active object with a GUITexture named " + rest);
			else
				Input.TouchAt (target.GetComponent<GUITexture> ().GetScreenRect ().center);
			break;
		case "type":
			// Adds the text after the open keyboard's text, marks the keyboard done and closes it;
			// this returns false when no keyboard is open.
			if (!TouchScreenKeyboard.Type (rest))
				Engine.Print ("no on-screen keyboard is open");
			break;
		case "focus":
			Engine.LoseFocus ();
			break;
		case "show":
			Show (rest);
			break;
		case "cheat":
			Cheat (int.Parse (rest));
			break;
		case "quit":
			Application.Quit ();
			break;
		default:
			Engine.Print ("unknown command: " + w[0]);
			break;
		}
		// False once the engine has a quit request, whether from "quit" or from the game itself.
		return !Engine.QuitRequested;
	}

	/// <summary>
	/// Parses with the invariant culture, so "0.5" means one half whatever the machine's locale.
	/// </summary>
	static float Number (string s) { return float.Parse (s, CultureInfo.InvariantCulture); }

	// What a UI button or event trigger wired in the scene does.
	static void Click (string objectName, string method, string arg)
	{
		GameObject go = GameObject.Find (objectName);
		if (go == null) {
			Engine.Print ("no active object named " + objectName);
			return;
		}
		// GetComponentsInChildren also returns scripts on descendants, but the check below skips
		// any script not on go itself.
		foreach (MonoBehaviour b in go.transform.GetComponentsInChildren<MonoBehaviour> ()) {
			MethodInfo m = b.GetType ().GetMethod (method);
			// The parameter count must match: none when no argument was typed, one when it was.
			if (b.gameObject != go || m == null || m.GetParameters ().Length != (arg == null ? 0 : 1))
				continue;
			object[] args = null;
			if (arg != null) {
				Type t = m.GetParameters ()[0].ParameterType;
				// A string is passed as typed and a bool goes through bool.Parse. Anything else is
				// read as an invariant float and converted to the parameter type, so "3" for an
				// int parameter becomes 3.
				args = new object[] { t == typeof(string) ? arg : t == typeof(bool) ? (object)bool.Parse (arg) : Convert.ChangeType (Number (arg), t) };
			}
			try {
				m.Invoke (b, args);
			} catch (TargetInvocationException e) {
				Engine.LogException (e.InnerException);
			}
			// Only the first matching script is invoked, even when several scripts on the object
			// have the method.
			return;
		}
		Engine.Print ("no script on " + objectName + " has " + method);
	}

	// A memory editor changes the plain copy of the save-me price that ui keeps obscured.
	static void Cheat (int value)
	{
		ui u = GameObject.Find ("ui").GetComponent<ui> ();
		object price = u.savecash;
		// Writes the value into the private instance field "fake" of the object held in price.
		// That object is then cast back and stored in u.savecash, so the change reaches ui.
		price.GetType ().GetField ("fake", BindingFlags.Instance | BindingFlags.NonPublic).SetValue (price, value);
		u.savecash = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)price;
	}

	static void Show (string only)
	{
		foreach (GameObject go in Engine.Objects ()) {
			// An empty argument lists every active object; otherwise only the active objects with
			// that exact name are listed.
			if (!go.activeInHierarchy || (only != "" && go.name != only))
				continue;
			string what = "at " + go.transform.position;
			if (go.transform.eulerAngles != Vector3.zero)
				what += " rotated " + go.transform.eulerAngles;
			// A Text, TextMesh or Image description replaces the position, and renderer details
			// are added after it.
			if (go.GetComponent<UnityEngine.UI.Text> () != null)
				what = "\"" + go.GetComponent<UnityEngine.UI.Text> ().text + "\"";
			else if (go.GetComponent<TextMesh> () != null)
				what = "\"" + go.GetComponent<TextMesh> ().text + "\"";
			else if (go.GetComponent<UnityEngine.UI.Image> () != null)
				what = "fill " + go.GetComponent<UnityEngine.UI.Image> ().fillAmount.ToString ("F2") + " alpha " + go.GetComponent<UnityEngine.UI.Image> ().color.a.ToString ("F2");
			Renderer r = go.GetComponent<Renderer> ();
			if (r != null && r.sharedMaterial != null && r.sharedMaterial.mainTexture != null)
				what += " texture " + r.sharedMaterial.mainTexture.name;
			if (r != null && !r.enabled)
				what += " (hidden)";
			Engine.Print ("  " + go.name + ": " + what);
		}
	}

	static void Main ()
	{
		Engine.Out = new Collapsed ();
		// The SPEEDBUSRACER_PREFS environment variable picks the prefs file; without it the file
		// is speedbusracer.prefs in the working directory.
		Start (Environment.GetEnvironmentVariable ("SPEEDBUSRACER_PREFS") ?? "speedbusracer.prefs");
		string line;
		// Flushing after each command prints a pending repeat count at the end of that command's
		// output. The loop stops at end of input or once Command returns false.
		while ((line = Console.ReadLine ()) != null && Command (line))
			Engine.Out.Flush ();
		// Quit also runs when input simply ends, and the final flush prints any repeat count it
		// leaves pending.
		Application.Quit ();
		Engine.Out.Flush ();
	}
}

// Console output with a line repeated in a row printed once, with its count (Unity's Collapse).
class Collapsed : System.IO.TextWriter
{
	/// <summary>
	/// The last line printed, compared with the next one to detect a repeat.
	/// </summary>
	string last;
	/// <summary>
	/// How many times last has come again in a row without being printed.
	/// </summary>
	int count;

	public override System.Text.Encoding Encoding { get { return Console.Out.Encoding; } }

	public override void WriteLine (string line)
	{
		if (line == last) {
			count++;
			return;
		}
		// A different line first prints the count pending for the previous one, so the count
		// appears just under the line it belongs to.
		Flush ();
		Console.WriteLine (line);
		last = line;
	}

	public override void Flush ()
	{
		if (count > 0)
			Console.WriteLine ("  (repeated " + count + " more times)");
		count = 0;
		// Clearing last means that a line equal to the one before a flush is printed again and not
		// counted.
		last = null;
	}
}
