// Panda_Level: stamina, gold, the lucky wheel and the video bonus.
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Every test here starts from what Play's constructor sets: cleared PlayerPrefs, no video ready,
/// and Random seeded with 7. The seed is why the wheel spins below land the same way on every run.
/// </summary>
public class EconomyTests : Play {

	/// <summary>
	/// Reads the stamina bar's front fill. The tests expect Power / 120: stored 120 gives 1, and
	/// stored 60 gives 0.5.
	/// </summary>
	float Fill() { return Get<UnityEngine.UI.Image>("Bar_Front").fillAmount; }

	[Fact]
	public void StaminaIsStoredShownAndGrowsOverTime() {
		Level(1);
		// With empty prefs, opening the level stores full stamina (120) and stamps Time with the
		// current moment.
		Assert.Equal(120, Pref("Power"));
		Assert.True(DateTime.Now - DateTime.Parse(PlayerPrefs.GetString("Time")) < TimeSpan.FromMinutes(1));
		Assert.Equal(1, Fill());

		// Power is set before reloading, so the bar must come from the stored value: 60 / 120 =
		// 0.5.
		PlayerPrefs.SetInt("Power", 60);
		Level(1);
		Assert.Equal(0.5f, Fill());
		// The level has now been open for about 10.5 s (1 s in Level plus 9.5 s here), so one
		// point has come back: 60 → 61.
		Run("wait 9.5");
		Assert.Equal(61, Pref("Power"));
		// Another 10 s at 120 adds nothing, so 120 is the ceiling.
		PlayerPrefs.SetInt("Power", 120);
		Run("wait 10");
		Assert.Equal(120, Pref("Power"));
	}

	[Fact]
	public void TimeAwayGivesStaminaAndANewDayGivesGold() {
		PlayerPrefs.SetInt("Power", 50);
		// Time is set one day back with Power at 50. Loading fills stamina to 120, and because the
		// stored date is another day, the gold rises from the default 1000 to 1200.
		PlayerPrefs.SetString("Time", DateTime.Now.AddDays(-1).ToString());
		Level(1);
		Assert.Equal(120, Pref("Power"));
		Assert.Equal(1200, Pref("GoldMoney"));

		// Each minute away gives 10; the minute's last digit, as minutes, goes to the 10 s timer.
		var now = DateTime.Now;
		// The time away is capped at 3 minutes and at the minutes since midnight. This keeps the
		// shifted Time on today's date, so the daily gold is not paid.
		int away = Math.Min(3, now.Hour * 60 + now.Minute);
		PlayerPrefs.SetInt("Power", 50);
		PlayerPrefs.SetString("Time", now.AddMinutes(-away).ToString());
		// The short 0.1 s wait leaves no room for the running timer to add a point of its own.
		Level(0.1f);
		// Worked example at 14:27 with away = 3: 50 + 30 + 1 = 81. At 14:30 the minute ends in 0,
		// so no extra point is added and the result is 80.
		Assert.Equal(50 + away * 10 + (away > 0 && now.Minute % 10 != 0 ? 1 : 0), Pref("Power"));
	}

	[Fact]
	public void EachStaminaThresholdGatesItsButtonsAndLowStaminaPointsAtBamboo() {
		Level(1);
		string[] buttons = { "Button_fart", "Button_dancing", "Button_playballs", "Button_feedbottle", "Button_singing" };
		// Each key is a stamina value and its mask lists the buttons in the order of the array (1
		// = interactable). The pairs sit on both sides of each threshold: fart opens at 3, dancing
		// at 7, playballs and feedbottle at 10, singing at 30.
		var gates = new Dictionary<int, string> { { 30, "11111" }, { 29, "11110" }, { 10, "11110" }, { 9, "11000" }, { 7, "11000" }, { 6, "10000" }, { 3, "10000" }, { 2, "00000" } };
		foreach (var gate in gates) {
			PlayerPrefs.SetInt("Power", gate.Key);
			Run("wait 0.1");
			// The comparison is made on a 0/1 string so that a failure message shows the whole
			// mask.
			var open = string.Concat(Array.ConvertAll(buttons, b => Interactable(b) ? "1" : "0"));
			Assert.True(gate.Value == open, gate.Key + " stamina opens " + open);
			// The pointing hand is present at every stamina below 30 and absent at 30.
			Assert.Equal(gate.Key < 30, Find("Hand(Clone)") != null);
		}
		// The hand sits exactly 28 units to the right of the eat bamboo button.
		Assert.Equal(Find("Button_eatbamboo").transform.position.x + 28, Find("Hand(Clone)").transform.position.x);
		PlayerPrefs.SetInt("Power", 30);
		Run("wait 0.1");
		Assert.Null(Find("Hand(Clone)"));
	}

	[Fact]
	public void GoldIsStoredAtOnceCountsTowardItAndLasts() {
		Level(1);
		Assert.Equal(1000, Pref("GoldMoney"));
		Assert.Equal("1000", Digits("Gold"));
		// The addGold message raises the stored gold by 200 at once.
		Run("send Button_yes addGold x");
		Assert.Equal(1200, Pref("GoldMoney"));
		// The display counts toward the new value: 0.04 s later it reads strictly between the old
		// and new amounts.
		Run("wait 0.04");
		Assert.InRange(int.Parse(Digits("Gold")), 1001, 1199);
		Run("wait 2");
		Assert.Equal("1200", Digits("Gold"));
		// A fresh load shows the stored 1200 directly, with no count from 1000.
		Level(1);
		Assert.Equal("1200", Digits("Gold"));
	}

	[Fact]
	public void GoldStaysWithin0And99999() {
		PlayerPrefs.SetInt("GoldMoney", 99990);
		Level(1);
		// U adds 150 (see the developer key test), so 99990 + 150 is cut to 99999.
		Run("key U", "wait 1");
		Assert.Equal(99999, Pref("GoldMoney"));
		Assert.Equal("99999", Digits("Gold"));
		PlayerPrefs.SetInt("GoldMoney", 100);
		Level(1);
		// D takes 150, so 100 − 150 stops at 0 on both the stored value and the display.
		Run("key D", "wait 1");
		Assert.Equal(0, Pref("GoldMoney"));
		Assert.Equal("0", Digits("Gold"));
	}

	TurntableControl Wheel { get { return Get<TurntableControl>("Turntable"); } }

	// The sector under the pointer, read from the wheel's angle as GetTurnTimes reads it.
	static readonly Dictionary<int, float> payouts = new Dictionary<int, float> {
		{ 15, 5 }, { 195, 4 }, { 255, 3 }, { 75, 2 }, { 315, 1 }, { 135, 1 }, { 285, 0.5f }, { 165, 0.5f }, { 45, 0.5f }, { 345, 0 }, { 225, 0 }, { 105, 0 } };

	/// <summary>
	/// Reads the wheel's resting angle. The angle must be a multiple of 30, and (375 − z) % 360
	/// maps it to a payout key. Examples: z = 0 gives 15 (×5), z = 30 gives 345 (×0), z = 330 gives
	/// 45 (×0.5).
	/// </summary>
	float RestingPayout() {
		int z = (int)Wheel.transform.rotation.eulerAngles.z;
		Assert.Equal(0, z % 30);
		return payouts[(375 - z) % 360];
	}

	void SpinToTheEnd() {
		// Steps single frames while the wheel turns, and fails after 600 frames rather than
		// looping forever.
		for (int frames = 0; Wheel.isTurning; frames++) {
			Assert.True(frames < 600, "the wheel never stops");
			Host.Frame();
		}
	}

	[Fact]
	public void LuckyWheelOpensTakesTheWagerAndPaysWhereItStops() {
		Level(1);
		// Opening the spin panel tells Android the panda cannot talk.
		Run("tap Button_spin", "wait 0.7");
		SaidInOrder("android setCanNotTalk 0");
		Assert.True(Get<PanelSpin>("PanelSpin").isPanelShow);
		Assert.Equal(0, Find("StopBodyTouch").transform.localPosition.x);
		Run("tap Head", "wait 0.5");
		Assert.DoesNotContain("clickhead", Said());
		// The open panel shields the function buttons under it.
		Run("tap Button_dancing", "wait 0.1");
		// Dancing costs 7 stamina, so an unchanged 120 shows the tap never reached the button.
		Assert.Equal(120, Pref("Power"));

		// Minus at the lowest wager of 100 keeps it at 100, and each add gives 100 more: 100 → 100
		// → 200 → 300. This matches the 3100 from 30 adds further down.
		Run("tap Button_minus", "tap Button_add", "tap Button_add", "wait 2");
		Assert.Equal(300, Get<SpinGoldNums>("SpinGold").wager);
		Assert.Equal("300", Digits("SpinGold"));
		Run("tap Button_go", "wait 1");
		Assert.True(Wheel.isTurning);
		// Go takes the wager before the spin ends: 1000 − 300 = 700.
		Assert.Equal("700", Digits("Gold"));
		// Quitting while the wheel turns leaves the panel open.
		Run("tap Button_quit_spin", "wait 0.7");
		Assert.True(Get<PanelSpin>("PanelSpin").isPanelShow);
		SpinToTheEnd();
		// The stake is paid back times the sector's factor and truncated. For example, ×0.5 gives
		// 700 + 150 = 850, and ×0 leaves 700.
		int paid = 700 + (int)(300 * RestingPayout());
		Assert.Equal(paid, Pref("GoldMoney"));
		Run("wait 2");
		Assert.Equal(paid.ToString(), Digits("Gold"));
		SaidInOrder("sound TurntableAudio turntable_turning", "sound TurntableAudio turntable_stop");

		// Once the wheel has stopped, quitting closes the panel and unblocks the body.
		Run("tap Button_quit_spin", "wait 0.7");
		Assert.False(Get<PanelSpin>("PanelSpin").isPanelShow);
		Assert.Equal(1000, Find("StopBodyTouch").transform.localPosition.x);
	}

	[Fact]
	public void SeededSpinsPayTheSectorTheyRestOnAndBigPrizesRaiseTheirEffect() {
		// 50000 gold covers eight 3100 wagers (24800) even if every spin pays nothing.
		PlayerPrefs.SetInt("GoldMoney", 50000);
		Level(1);
		Run("tap Button_spin", "wait 0.7");
		for (int i = 0; i < 30; i++) Run("tap Button_add");
		int wager = 3100, bigPrizes = 0;
		for (int spin = 0; spin < 8; spin++) {
			int before = Pref("GoldMoney");
			// The second Go lands during the spin. The gold check below shows only one wager is
			// taken per spin.
			Run("tap Button_go", "wait 0.5", "tap Button_go");
			SpinToTheEnd();
			float times = RestingPayout();
			Assert.Equal(before - wager + (int)(wager * times), Pref("GoldMoney"));
			// The effect's name is built from the factor, e.g. "Effect_x2(Clone)". It must exist
			// exactly when the factor is 2 or more.
			Assert.Equal(times >= 2, Find("Effect_x" + times + "(Clone)") != null);
			if (times >= 2) bigPrizes++;
			Run("wait 3");
		}
		// With the seed of 7, at least one of the eight spins pays 2× or more.
		Assert.True(bigPrizes > 0);
	}

	[Fact]
	public void AWheelWinStopsAtTheGoldCap() {
		PlayerPrefs.SetInt("GoldMoney", 99999);
		Level(1);
		Run("tap Button_spin", "wait 0.7");
		float times = 0;
		// U tops the gold up to the cap before each spin (and raises the wager by 150).
		for (int spin = 0; spin < 20 && times < 2; spin++) {
			Run("key U", "tap Button_go");
			SpinToTheEnd();
			times = RestingPayout();
			// After every spin the stored gold is still at or below the cap.
			Assert.True(Pref("GoldMoney") <= 99999);
			Run("wait 3");
		}
		Assert.True(times >= 2);
		// The big prize on top of a full purse is cut to 99999 in both the store and the display.
		Assert.Equal(99999, Pref("GoldMoney"));
		Assert.Equal("99999", Digits("Gold"));
	}

	[Fact]
	public void AWagerAboveTheGoldTakesNothingAndOffersTheBonus() {
		// 50 gold is below the lowest wager of 100. isVideoReady is set so that the bonus panel
		// can open.
		PlayerPrefs.SetInt("GoldMoney", 50);
		BonusYes.isVideoReady = true;
		Level(1);
		Run("tap Button_spin", "wait 0.7", "tap Button_go", "wait 0.7");
		SaidInOrder("sound TurntableAudio turntable_nomoney");
		Assert.False(Wheel.isTurning);
		Assert.Equal(50, Pref("GoldMoney"));
		Assert.True(Get<PanelBonus>("PanelBonus").isPanelShow);
	}

	[Fact]
	public void EatBambooWithTooLittleGoldTakesNothingAndOffersTheBonus() {
		// Eating bamboo costs 100 gold (1000 → 900 in the Panda tests), so 99 is one short.
		PlayerPrefs.SetInt("GoldMoney", 99);
		PlayerPrefs.SetInt("Power", 50);
		Level(1);
		// With no video ready no panel opens, and the panda still answers a tap.
		Run("tap Button_eatbamboo", "wait 0.7", "tap Head", "wait 1.5");
		Assert.False(Get<PanelBonus>("PanelBonus").isPanelShow);
		SaidInOrder("sound OtherAudio explain", "anim Panda clickhead");
		// The retry after notifyVideoReady shows that the panel opens only when a video is ready,
		// while nothing is taken in either case.
		Run("send Button_yes notifyVideoReady x", "tap Button_eatbamboo", "wait 0.7");
		Assert.Equal(99, Pref("GoldMoney"));
		Assert.Equal(50, Pref("Power"));
		SaidInOrder("sound OtherAudio explain");
		Assert.DoesNotContain("eatbamboo", Said());
		Assert.True(Get<PanelBonus>("PanelBonus").isPanelShow);
	}

	[Fact]
	public void VideoBonusOpensOnceAVideoIsReadyAndPays() {
		Level(1);
		var panel = Get<PanelBonus>("PanelBonus");
		// With no ready video, neither the gold button nor the bonus button opens the panel, and
		// no BonusIcon exists.
		Run("tap Button_gold", "tap Button_bonus", "wait 0.7");
		Assert.False(panel.isPanelShow);
		Assert.Null(Find("BonusIcon"));

		Run("send Button_yes notifyVideoReady x");
		Assert.NotNull(Find("BonusIcon"));
		// The shut panel's button takes no tap.
		Run("tap Button_yes");
		Assert.DoesNotContain("saveParam 8", Said());
		Run("tap Button_bonus", "wait 0.7");
		Assert.True(panel.isPanelShow);
		Assert.Equal(0, Find("StopBodyTouch").transform.localPosition.x);
		// Accepting asks Android for saveParam 8 and closes the panel. The gold arrives only with
		// the later addGold message.
		Run("tap Button_yes", "wait 0.7");
		SaidInOrder("android saveParam 8");
		Assert.False(panel.isPanelShow);
		Assert.Equal(1000, Find("StopBodyTouch").transform.localPosition.x);
		Run("send Button_yes addGold x");
		Assert.Equal(1200, Pref("GoldMoney"));

		// Once a video is ready, the gold button opens the same panel.
		Run("tap Button_gold", "wait 0.7");
		Assert.True(panel.isPanelShow);
		Run("tap Button_quit_bonus", "wait 0.7");
		Assert.False(panel.isPanelShow);
		Assert.Equal(1000, Find("StopBodyTouch").transform.localPosition.x);
		// Shut, the panda tells Android it can talk again once it is idle.
		Run("tap Head", "wait 2");
		SaidInOrder("anim Panda clickhead", "anim Panda idle", "android setCanTalk 0");
	}
}
