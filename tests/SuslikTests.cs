// Level_Susliks: the whack-a-suslik round and its end.
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Each round is entered from the menu through the suslik button.
/// </summary>
public class SuslikTests : Play {

	CreateSusliks Create { get { return Get<CreateSusliks>("CreateControl"); } }

	/// <summary>
	/// The extra frame runs the new scene once before the log is cleared.
	/// </summary>
	void Round() {
		Load("Panda_Menu");
		Run("tap Button_suslik");
		Host.Frame();
		Said();
	}

	// Runs frames until a suslik has come up.
	static GameObject NextSuslik() {
		// Steps up to 200 frames and returns the first suslik found.
		for (int frames = 0; frames < 200; frames++) {
			Host.Frame();
			var suslik = Find("Suslik(Clone)");
			if (suslik != null) return suslik;
		}
		throw new Exception("no suslik came");
	}

	// The hole under a suslik: its board is the row, its x the column.
	static string Hole(GameObject suslik) {
		int row = suslik.transform.parent.name[5] - '1';
		int column = (int)Math.Round((suslik.transform.localPosition.x + 225) / 225);
		return (row * 3 + column + 1).ToString();
	}

	[Fact]
	public void ATapOnARisenSuslikScoresAndAMissCosts() {
		Round();
		// The timer shows 1:00 as digit images, with the colon as its own sprite.
		Assert.Equal("01colon00", Digits("Time"));
		var suslik = NextSuslik();
		var hole = Hole(suslik);
		// A tap right as the suslik appears, before it has risen, is a miss. It shows Minus20, yet
		// the score stays at 0.
		Run("tap " + hole);
		SaidInOrder("sound ClickAudio miss");
		Assert.NotNull(Find("Minus20(Clone)"));
		Assert.Equal("0", Digits("Score"));

		Run("wait 0.3", "tap " + hole);
		SaidInOrder("sound ClickAudio hit", "sound SuslikAudio suslik_faint");
		// The hammer appears 180 above the hole and the faint 18 to its left.
		Assert.Equal(Find(hole).transform.position.y + 180, Find("Hammer(Clone)").transform.position.y);
		Assert.Equal(Find(hole).transform.position.x - 18, Find("Faint(Clone)").transform.position.x);
		// Compares with == so that Unity's destroyed-object check applies.
		Assert.True(suslik == null);
		var plus = Find("Plus100(Clone)").transform;
		float start = plus.localPosition.y;
		Run("wait 0.5");
		Assert.True(plus.localPosition.y > start + 30);
		Assert.Null(Find("Faint(Clone)"));

		// The cell is free again: a tap there is a miss.
		Run("tap " + hole, "wait 1.5");
		SaidInOrder("sound ClickAudio miss");
		// Score trace: 0 (miss at zero) → 100 (hit) → 80 (miss).
		Assert.Equal("80", Digits("Score"));
	}

	[Fact]
	public void SusliksLeaveAfterTheirLifetimeAndTheRoundSpeedsUp() {
		Round();
		var suslik = NextSuslik();
		var hole = Hole(suslik);
		Run("wait 3.6");
		// After 3.6 s the suslik has left, nowCreate is 1, and the new suslik is in another hole,
		// so the old hole is now a miss.
		Assert.True(suslik == null);
		Assert.Equal(1, Create.nowCreate);
		Assert.NotEqual(hole, Hole(Find("Suslik(Clone)")));
		Run("tap " + hole);
		SaidInOrder("sound ClickAudio miss");

		var seen = new HashSet<GameObject>();
		var spawnsPerTenSeconds = new List<int>();
		var lifeTimes = new List<float>();
		for (int level = 0; level < 5; level++) {
			seen.Clear();
			// Each 300-frame window collects distinct susliks across all boards and records
			// lifeTime at its end.
			for (int frame = 0; frame < 300; frame++) {
				Host.Frame();
				foreach (Transform board in Find("Canvas").transform)
					foreach (Transform t in board) if (t.name == "Suslik(Clone)") seen.Add(t.gameObject);
			}
			spawnsPerTenSeconds.Add(seen.Count);
			lifeTimes.Add(Create.lifeTime);
		}
		// lifeTime steps down each window: 3, 2.5, 2.2, 2, 1.5. The last window must bring more
		// than twice the first one's susliks.
		Assert.Equal(new[] { 3f, 2.5f, 2.2f, 2f, 1.5f }, lifeTimes);
		Assert.True(spawnsPerTenSeconds[4] > spawnsPerTenSeconds[0] * 2, string.Join(",", spawnsPerTenSeconds));
	}

	[Fact]
	public void BackButtonAndEscapeReturnToThePanda() {
		Round();
		Run("tap Button_back");
		// Only the output before the scene change is checked: the back tap is not taken as a hole
		// tap.
		Assert.DoesNotContain("miss", Said().Split("scene Panda_Level")[0]);
		Round();
		Run("key Escape");
		SaidInOrder("scene Panda_Level");
	}

	[Fact]
	public void TheRoundEndsWithTheAdAndTheScoresAndRestarts() {
		Round();
		var hole = Hole(NextSuslik());
		// One hit, then 61 s, which is past the 1:00 timer.
		Run("wait 0.3", "tap " + hole, "wait 61");
		// The round's end asks Android for saveParam 3.
		SaidInOrder("sound ClickAudio hit", "android saveParam 3");
		Assert.True(Get<SuslikPanel>("SuslikPanel").isPanelShow);
		Assert.Equal("00colon00", Digits("Time"));
		Assert.Equal("100", Digits("PanelScore"));
		Assert.Equal("100", Digits("Best"));
		Assert.Equal(100, Pref("HighestScore"));
		Assert.Null(Find("Suslik(Clone)"));

		Run("tap Button_restart", "wait 1");
		Assert.False(Get<SuslikPanel>("SuslikPanel").isPanelShow);
		Assert.Equal("01colon00", Digits("Time"));
		Assert.Equal("0", Digits("Score"));
		// Restart resets the timer, the score and lifeTime (to 3.5), and susliks come again.
		Assert.Equal(3.5f, Create.lifeTime);
		NextSuslik();

		Round();
		// The best score of 100 is kept into the next round.
		Assert.Equal(100, Pref("HighestScore"));
	}

	[Fact]
	public void ALowerScoreLeavesTheBestScore() {
		// A stored best of 500 stays in place over a round that scores 0.
		PlayerPrefs.SetInt("HighestScore", 500);
		Round();
		Run("wait 64");
		Assert.Equal("0", Digits("PanelScore"));
		Assert.Equal("500", Digits("Best"));
		Assert.Equal(500, Pref("HighestScore"));
	}
}
