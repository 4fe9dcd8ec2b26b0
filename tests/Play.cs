// Drives the example's own scenes through the player loop and its commands, one test at a time
// (the engine is static). PlayerPrefs live in a temporary working directory, never the player's.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play {
	readonly StringWriter output = new StringWriter();

	static Play() {
		var dir = Directory.CreateTempSubdirectory("panda-tests-").FullName;
		Directory.SetCurrentDirectory(dir);
		Console.SetError(TextWriter.Null);
		Scenes.Register();
	}

	protected Play() {
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		BonusYes.isVideoReady = false;
		PandaControl.canStartRecord = true;
		UnityEngine.Random.InitState(7);
	}

	protected void Load(string scene) {
		Host.Load(scene);
		Host.Frame();
	}

	// Panda_Level reached from the menu, as a player does.
	protected void Level(float waitSeconds = 2) {
		Load("Panda_Menu");
		Run("tap Button_menu_play", "wait " + waitSeconds);
		Said();
	}

	protected static void Run(params string[] commands) {
		foreach (var c in commands) Program.Run(c);
	}

	// What was printed since the last call.
	protected string Said() {
		var s = output.ToString();
		output.GetStringBuilder().Clear();
		return s;
	}

	// Asserts these lines were printed in this order since the last call.
	protected void SaidInOrder(params string[] lines) {
		var said = Said().Split('\n').Select(l => l.TrimEnd('\r')).ToList();
		int at = 0;
		foreach (var line in lines) {
			at = said.IndexOf(line, at);
			Assert.True(at >= 0, "not said in order: " + line + "\n" + string.Join("\n", said));
			at++;
		}
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }
	protected static T Get<T>(string name) { return Find(name).GetComponent<T>(); }
	protected static int Pref(string key) { return PlayerPrefs.GetInt(key, -1); }
	protected static bool Interactable(string button) { return Get<Button>(button).interactable; }
	protected static string Selected() { return EventSystem.current.currentSelectedGameObject?.name; }
	protected static bool Playing(string source) { return Get<AudioSource>(source).isPlaying; }

	// The digits an object's number images show, left to right.
	protected static string Digits(string name) {
		return string.Concat(Find(name).transform.Cast<Transform>().OrderBy(t => t.position.x)
			.Select(t => t.GetComponent<Image>().sprite.name.Replace("num", "")));
	}
}
