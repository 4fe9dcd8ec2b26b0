// Panda_Level: taps on the panda, function buttons, idle life, talk back, level sound, screen
// helpers and developer keys.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Most tests reach Panda_Level from the menu with Level's default 2 s wait, then clear the log.
/// </summary>
public class PandaTests : Play {

	PandaControl Panda { get { return Get<PandaControl>("Panda"); } }

	[Fact]
	public void EachBodyPartPlaysItsAnimationAndSound() {
		Level();
		// The expected sound name is taken from the same audioClick array the level uses, by
		// index, rather than written out.
		var clips = Get<AudioControl>("Panda").audioClick;
		foreach (var (part, anim, clip) in new[] { ("Head", "clickhead", 5), ("RightFace", "clickrightface", 6), ("LeftFace", "clickleftface", 7),
			("RightHand", "clickrighthand", 9), ("LeftHand", "clicklefthand", 8), ("Leg", "jump", 11), ("Tummy", "clicktummy", 10) }) {
			Run("tap " + part);
			SaidInOrder("anim Panda " + anim, "sound Panda " + clips[clip].name);
			// Each reaction gets 2.5 s before the next part is tapped.
			Run("wait 2.5");
		}
		Said();
		// A click at 700,700 misses every part and starts no animation.
		Run("click 700 700", "wait 0.5");
		Assert.DoesNotContain("anim", Said());
	}

	[Fact]
	public void ThreeQuickHeadTapsMakeItFallAndLockTheButtons() {
		Level();
		// Three head taps within one wait make the panda fall. Eat bamboo, more and menu stay
		// locked at 0.2 s and are open again 7.5 s later.
		Run("tap Head", "tap Head", "tap Head", "wait 0.2");
		SaidInOrder("anim Panda falldown", "sound Panda falldown");
		foreach (var b in new[] { "Button_eatbamboo", "Button_more", "Button_menu" }) Assert.False(Interactable(b));
		Run("wait 7.5");
		foreach (var b in new[] { "Button_eatbamboo", "Button_more", "Button_menu" }) Assert.True(Interactable(b));
	}

	[Fact]
	public void FunctionButtonsPlayTheirActionForStamina() {
		Level();
		// Costs are dancing 7, singing 30, playballs 10, fart 3 and feedbottle 10. Singing comes
		// second, at 113, so every cost is covered. Together they bring 120 down to 60.
		foreach (var (button, cost, anim, sound) in new[] { ("Button_dancing", 7, "dancing", "dancing"), ("Button_singing", 30, "singing", "singing"),
			("Button_playballs", 10, "playballsbegin", "playballs"), ("Button_fart", 3, "fart", "fart"), ("Button_feedbottle", 10, "feedbottle", "feedbottle") }) {
			int before = Pref("Power");
			Run("tap " + button, "wait 0.1");
			Assert.Equal(before - cost, Pref("Power"));
			// Every action first plays the button sound, then its animation and its own sound.
			SaidInOrder("sound Panda button", "anim Panda " + anim, "sound Panda " + sound);
		}
		Run("tap Button_eatbamboo", "wait 0.1");
		// Eat bamboo takes 100 gold and refills stamina to 120.
		Assert.Equal(900, Pref("GoldMoney"));
		Assert.Equal(120, Pref("Power"));
		SaidInOrder("anim Panda eatbamboo", "sound Panda eatbamboo");
	}

	[Fact]
	public void TooLittleStaminaLocksTheButtonAndTakesNothing() {
		// 5 is below dancing's cost of 7, so the button is locked and a tap does nothing.
		PlayerPrefs.SetInt("Power", 5);
		Level();
		Assert.False(Interactable("Button_dancing"));
		Run("tap Button_dancing");
		Assert.DoesNotContain("sound Panda button", Said());

		var bar = Get<BarControl>("Button_dancing");
		// Calling BarActive directly goes past the locked button. It takes nothing, leaves UseTime
		// at 0 and plays the explain sound, and within 0.1 s the bar is disabled and focus moves
		// to reset.
		bar.BarActive();
		Assert.Equal(5, Pref("Power"));
		Assert.Equal(0, bar.UseTime);
		SaidInOrder("sound OtherAudio explain");
		Run("wait 0.1");
		Assert.False(bar.enabled);
		Assert.Equal("Button_reset", Selected());
	}

	[Fact]
	public void FocusReturnsToTheResetButtonAfterTheAction() {
		Level();
		Run("tap Button_fart");
		Assert.Equal("Button_fart", Selected());
		// Focus is still on fart after 1.5 s and has moved to reset by 2.2 s.
		Run("wait 1.5");
		Assert.Equal("Button_fart", Selected());
		Run("wait 0.7");
		Assert.Equal("Button_reset", Selected());
	}

	[Fact]
	public void MoreAndMenuButtons() {
		Level();
		Run("tap Button_more");
		SaidInOrder("android saveParam 7");
		// The more button also clears PandaControl.canStartRecord. Play's constructor sets it back
		// for each test.
		Assert.False(PandaControl.canStartRecord);
		Run("tap Button_menu");
		// Android is told the panda can talk before the menu scene loads.
		SaidInOrder("android setCanTalk 0", "scene Panda_Menu");
	}

	[Fact]
	public void IdlePandaRunsAwayAndATapBelow1080BringsItBackToAct() {
		Level();
		// 20 s of idling starts the runaway, and 4.5 s later the panda is away.
		Run("wait 20");
		SaidInOrder("anim Panda runaway", "sound Panda runaway");
		Run("wait 4.5");
		Assert.True(Panda.isPandaAwayScreen);
		// A click at screen y 1200 leaves the panda away. The dancing button brings it back, and
		// the comeback plays before the dancing.
		Run("click 360 1200", "wait 0.5");
		Assert.True(Panda.isPandaAwayScreen);
		Run("tap Button_dancing", "wait 1");
		Assert.False(Panda.isPandaAwayScreen);
		SaidInOrder("anim Panda comeback", "sound Panda comeback", "anim Panda dancing");
	}

	[Fact]
	public void IdlePandaSleepsSnoringAndOnlyTheSleepAreaWakesIt() {
		Level();
		// The log is cleared after the click, so only what follows it is checked.
		Run("wait 25", "click 360 300", "wait 1");
		Said();
		Run("wait 26");
		// After 26 more idle seconds the panda wants to sleep, sleeps, and snores at least twice.
		SaidInOrder("anim Panda wantsleep", "anim Panda sleep", "sound Panda snore", "sound Panda snore");
		// A click elsewhere leaves the panda asleep; only SleepArea wakes it.
		Run("click 700 700", "wait 0.5");
		Assert.True(Panda.isSleep);
		Run("tap SleepArea", "wait 1.5");
		Assert.False(Panda.isSleep);
		SaidInOrder("anim Panda wakeup", "sound Panda wakeup", "anim Panda idle");

		// Asleep again, an action button wakes it and its action follows.
		Run("wait 23");
		Assert.True(Panda.isSleep);
		Said();
		Run("tap Button_playballs", "wait 1.5");
		// The wakeup plays before the playballs action.
		SaidInOrder("anim Panda wakeup", "anim Panda playballsbegin");
	}

	[Fact]
	public void PandaListensAndSpeaksBackWhenAndroidHearsALoudSound() {
		Level();
		// The notify messages stand in for Android: a loud sound starts listening, the end of the
		// record starts speaking, and the end of playback returns to idle.
		Run("send Panda notifyLoudSoundBegin x", "wait 1");
		SaidInOrder("anim Panda listenbegin", "anim Panda listening");
		Run("send Panda notifyEndRecord x", "wait 1");
		SaidInOrder("android setCanNotTalk 0", "anim Panda listenend", "anim Panda speak");
		Run("send Panda notifyPlayRecordOver x", "wait 0.1");
		Assert.False(Get<Animation>("Panda").IsPlaying("speak"));
		// Android is told the panda can talk again after the idle starts.
		SaidInOrder("anim Panda idle", "android setCanTalk 0");

		// Keys I, O and P run the same three steps.
		Run("key I", "wait 1", "key O", "wait 1", "key P", "wait 0.1");
		SaidInOrder("anim Panda listenbegin", "anim Panda listening", "anim Panda listenend", "anim Panda speak", "anim Panda idle");

		// Busy, it does not listen.
		Run("tap Button_fart", "send Panda notifyLoudSoundBegin x", "wait 1");
		Assert.DoesNotContain("listenbegin", Said());
	}

	[Fact]
	public void ATapOnThePandaBreaksOffARecord() {
		Level();
		Run("send Panda notifyLoudSoundBegin x", "wait 1", "tap Tummy");
		// A tummy tap during listening tells Android the panda cannot talk, and the later end of
		// the record plays no listenend.
		SaidInOrder("anim Panda listening", "android setCanNotTalk 0", "anim Panda clicktummy");
		Run("send Panda notifyEndRecord x", "wait 1");
		Assert.DoesNotContain("listenend", Said());
	}

	[Fact]
	public void LevelSoundFollowsTheVolumeSetting() {
		PlayerPrefs.SetInt("Volume", 0);
		Level();
		// With Volume stored as 0, all three level sources are silent, yet the head sound is still
		// logged as muted.
		foreach (var source in new[] { "Panda", "OtherAudio", "TurntableAudio" }) Assert.Equal(0, Get<AudioSource>(source).volume);
		Run("tap Head");
		SaidInOrder("sound Panda clickhead muted");
	}

	[Fact]
	public void ScreenHelpersDoTheirPart() {
		Level();
		// At 720×1280 the dancing button sits at half its 360×640 position (-360, -1120).
		Assert.Equal(new Vector3(-180, -560, 0), Find("Button_dancing").transform.localPosition);
		Assert.Equal(new Vector3(300, 430, 0), Find("Button_spin").transform.localPosition);
		Assert.Equal(new Vector3(-300, 430, 0), Find("Button_bonus").transform.localPosition);
		Assert.Equal("Button_reset", Selected());
		Assert.Equal(10, Get<Canvas>("PanelSpin").sortingOrder);
		Assert.True(Get<Canvas>("PanelSpin").overrideSorting);
		Assert.Null(Find("Loading"));
		Assert.False(Get<MeshRenderer>("SleepArea").enabled);
		// The hand that points at eat bamboo lets a tap through to the button.
		PlayerPrefs.SetInt("Power", 20);
		Run("wait 0.1", "tap Hand(Clone)", "wait 0.1");
		SaidInOrder("anim Panda eatbamboo");
		Assert.Equal(900, Pref("GoldMoney"));

		// At the design size the buttons stay where they are.
		Screen.SetResolution(360, 640, false);
		try {
			Level();
			Assert.Equal(new Vector3(-360, -1120, 0), Find("Button_dancing").transform.localPosition);
		} finally {
			Screen.SetResolution(720, 1280, false);
		}
	}

	[Fact]
	public void DeveloperKeysMoveTheCameraChangeGoldAndRaiseEffects() {
		Level();
		var cam = Find("Main Camera").transform;
		Run("key W");
		// The camera starts at (360, 640, -10). W moves it 10 along forward (z → 0), and Shift+W
		// moves it 10 up.
		Assert.Equal(new Vector3(360, 640, 0), cam.position);
		Run("key LeftShift+W");
		Assert.Equal(new Vector3(360, 650, 0), cam.position);
		Run("key A");
		// Each A turns the camera by −1 degree. After 90 turns it faces −x, so W gives x 350 and
		// leaves z at 0.
		Assert.Equal(359, cam.rotation.eulerAngles.y);
		// After a quarter turn, forward is along -x: z stays.
		for (int i = 1; i < 90; i++) Run("key A");
		Run("key W");
		Assert.Equal(350, cam.position.x, 3);
		Assert.Equal(0, cam.position.z, 3);
		// P resets both the position and the rotation.
		Run("key P");
		Assert.Equal(new Vector3(360, 640, -10), cam.position);
		Assert.Equal(0, cam.rotation.eulerAngles.y);

		Run("key U");
		// U adds 150 and D takes 150. After the two keys, each effect holder has one child.
		Assert.Equal(1150, Pref("GoldMoney"));
		Run("key D");
		Assert.Equal(1000, Pref("GoldMoney"));
		Assert.Equal(1, Find("EffectNumNormal").transform.childCount);
		Assert.Equal(1, Find("EffectSpinNum").transform.childCount);

		Run("tap Test_button_01");
		// Tapping the test button turns on gravity for its Rigidbody.
		Assert.True(Get<Rigidbody>("Test_button_01").useGravity);
	}
}
