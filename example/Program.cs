// The start: plays the host's part. Registers the three scenes, starts at Panda_Menu, and reads
// commands from standard input, one a line, until the input ends (see README.md).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program {

	public static void Main() {
		Scenes.Register();
		Host.Load("Panda_Menu");
		string line;
		// Console.ReadLine gives null when the input ends, which ends the loop. Each line runs on
		// its own: a command that throws is printed to standard error and the next line still
		// runs.
		while ((line = Console.ReadLine()) != null) {
			try {
				Run(line);
			} catch (Exception e) {
				Console.Error.WriteLine(e);
			}
		}
	}

	public static void Run(string line) {
		// Runs of spaces count as one separator. Rest rejoins the words with single spaces, so an
		// object name with two spaces in a row cannot be reached.
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		GameObject go;
		switch (w[0]) {
			case "tap":
				// Tap takes the whole rest of the line as the name, so names with spaces such as
				// Main Camera work. The press lands at the object's world position, which these
				// scenes lay out in screen pixels.
				if ((go = Named(Rest(w))) != null) Host.Press(go.transform.position);
				break;
			case "click":
				// Both numbers are parsed with the invariant culture, so the decimal mark is a dot
				// whatever the machine's locale.
				if (w.Length > 2 && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var x)
					&& float.TryParse(w[2], NumberStyles.Float, CultureInfo.InvariantCulture, out var y)) Host.Press(new Vector3(x, y, 0));
				else Console.WriteLine("usage: click X Y");
				break;
			case "key":
				// Keys held together are joined by +, as LeftShift+W.
				var names = w.Length > 1 ? w[1].Split('+') : new[] { "" };
				// Every part must be a KeyCode member name, matched by case, or nothing is
				// pressed. With no argument the single empty name fails, printing "no such key: "
				// with nothing after it.
				if (Array.TrueForAll(names, n => Enum.IsDefined(typeof(KeyCode), n))) Host.PressKeys(Array.ConvertAll(names, Enum.Parse<KeyCode>));
				else Console.WriteLine("no such key: " + (w.Length > 1 ? w[1] : ""));
				break;
			case "send":
				if ((go = Named(w.Length > 1 ? w[1] : "")) == null) break;
				// The optional argument is passed as a string and is not parsed; without one the
				// method receives null.
				if (w.Length > 2) go.SendMessage(w[2], w.Length > 3 ? w[3] : null);
				else Console.WriteLine("usage: send OBJECT METHOD [ARG]");
				break;
			case "wait":
				if (w.Length > 1 && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds)) {
					// A targetFrameRate of 0 or below counts as unset and falls back to 30 frames
					// a second.
					int rate = Application.targetFrameRate > 0 ? Application.targetFrameRate : 30;
					// The time becomes a whole number of frames. At 30 frames a second, wait 1.5
					// runs 45 frames and wait 0.01 rounds 0.3 to 0 and runs none. A negative time
					// also runs none.
					for (int i = (int)Math.Round(seconds * rate); i > 0; i--) Host.Frame();
				} else Console.WriteLine("usage: wait SECONDS");
				break;
			case "show":
				if ((go = Named(Rest(w))) != null) Show(go, "");
				break;
			case "prefs":
				// The file's lines are printed as stored; with no file nothing is printed.
				if (File.Exists("PlayerPrefs.txt")) foreach (var pref in File.ReadAllLines("PlayerPrefs.txt")) Console.WriteLine(pref);
				break;
			default:
				Console.WriteLine("unknown command: " + w[0]);
				break;
		}
	}

	// The active object of that name.
	static GameObject Named(string name) {
		// GameObject.Find matches only active objects, so anything under an inactive parent, such
		// as a scene's Prefabs holder, is reported as missing.
		var go = GameObject.Find(name);
		if (go == null) Console.WriteLine("no such object: " + name);
		return go;
	}

	// The command's words after the first, as one name.
	static string Rest(string[] w) { return string.Join(" ", w, 1, w.Length - 1); }

	// The object and its active children, one a line.
	static void Show(GameObject go, string indent) {
		var t = go.transform;
		// Each extra field is added only when its component is present, so a line lists just what
		// the object carries.
		var line = indent + go.name + " active=" + go.activeInHierarchy + " pos=" + V(t.position) + " scale=" + V(t.localScale);
		var angles = t.rotation.eulerAngles;
		// Rotation is printed only when some angle is not zero.
		if (angles.x != 0 || angles.y != 0 || angles.z != 0) line += " angles=" + V(angles);
		var image = go.GetComponent<Image>();
		if (image != null) line += " sprite=" + image.sprite + " alpha=" + N(image.color.a) + " fill=" + N(image.fillAmount);
		var button = go.GetComponent<Button>();
		// The selected field is true only for the object that the current EventSystem holds as
		// selected.
		if (button != null) line += " interactable=" + button.interactable + " selected=" + (EventSystem.current.currentSelectedGameObject == go);
		var audio = go.GetComponent<AudioSource>();
		if (audio != null) line += " playing=" + audio.isPlaying + " volume=" + N(audio.volume);
		var canvas = go.GetComponent<Canvas>();
		if (canvas != null && canvas.overrideSorting) line += " sortingOrder=" + canvas.sortingOrder;
		var renderer = go.GetComponent<Renderer>();
		if (renderer != null && !renderer.enabled) line += " renderer=off";
		var body = go.GetComponent<Rigidbody>();
		if (body != null) line += " gravity=" + body.useGravity;
		Console.WriteLine(line);
		// Children in reading order: top to bottom, left to right.
		foreach (var child in t.Cast<Transform>().OrderBy(c => -c.position.y).ThenBy(c => c.position.x))
			if (child.gameObject.activeSelf) Show(child.gameObject, indent + "  ");
	}

	/// <summary>
	/// Prints at most two decimals with trailing zeros dropped and a dot as the mark: 0.5 gives
	/// 0.5, 1 gives 1 and 0.336 gives 0.34.
	/// </summary>
	static string N(float f) { return f.ToString("0.##", CultureInfo.InvariantCulture); }
	static string V(Vector3 v) { return N(v.x) + "," + N(v.y) + "," + N(v.z); }
}
