// The host's part: builds the game's three scenes in code, as Unity would load them from its
// scene files, with every script attached and its public fields wired. Assets are placeholders:
// sprites, audio clips and animation clips with names and lengths only, no art.
// World x, y are screen pixels (720 x 1280); each Canvas stands at the screen's centre.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {

	/// <summary>
	/// Each scene name maps to the method that builds that scene. Program loads Panda_Menu by this
	/// exact string.
	/// </summary>
	public static void Register() {
		Host.Register("Panda_Menu", Menu);
		Host.Register("Panda_Level", Level);
		Host.Register("Level_Susliks", Susliks);
	}

	// ---- Panda_Menu ----

	static void Menu() {
		// DataController sits on its own root object, with no parent.
		Obj("DataController", null, 0, 0).AddComponent<DataController>();
		MainCamera();
		var music = Obj("Music", null, 0, 0);
		music.AddComponent<AudioSource>();
		// Music and MenuClickAudio each get their AudioSource before the script that is wired to
		// them.
		music.AddComponent<SoundPlay>().BGM = Clip("bgm", 60);
		var clickAudio = Obj("MenuClickAudio", null, 0, 0);
		clickAudio.AddComponent<AudioSource>();
		clickAudio.AddComponent<MenuAudioControl>().click = new[] { Clip("click", 0.3f) };
		var prefabs = Prefabs();
		// RedDot is built under the inactive Prefabs holder, so it stays hidden there; it is
		// handed to DotControl as its dot.
		var dot = Ui("RedDot", prefabs, 0, 0, 30, 30);

		var canvas = CanvasObj();
		// The background is added as the canvas's first child, so UI siblings added later draw
		// over it.
		Ui("Menu_bg", canvas, 0, 0, 720, 1280);
		var title = Btn("Button_title", canvas, 0, 380, 500, 200);
		// The title button carries the Title tag and a MenuAutoSelect.
		title.tag = "Title";
		title.gameObject.AddComponent<MenuAutoSelect>();
		MenuButton("Button_menu_play", canvas, 0, 120, 300, 120);
		// The bottom row of three buttons sits at x -270, -90 and 90, 180 apart. With buttons 140
		// wide, that leaves 40 px between them.
		MenuButton("Button_menu_goodjob", canvas, -270, -220, 140, 140);
		MenuButton("Button_menu_share", canvas, -90, -220, 140, 140);
		var more = MenuButton("Button_menu_more", canvas, 90, -220, 140, 140);
		var dotControl = more.gameObject.AddComponent<DotControl>();
		dotControl.dot = dot;
		// Button_menu_more ends up with three listeners, which run in the order added: click
		// sound, NormalButton, then TestChangeDot.
		more.onClick.AddListener(dotControl.TestChangeDot);

		var suslik = Btn("Button_suslik", canvas, 0, -40, 300, 120);
		suslik.onClick.AddListener(suslik.gameObject.AddComponent<ClickMenuButton>().ClickButton);
		suslik.onClick.AddListener(suslik.gameObject.AddComponent<ButtonSuslik>().myClick);

		// Button_music starts on the music_on sprite. States puts music_off as its disabled
		// sprite.
		var musicButton = Btn("Button_music", canvas, -100, -450, 140, 140, "music_on");
		musicButton.spriteState = States("music");
		musicButton.onClick.AddListener(musicButton.gameObject.AddComponent<ClickMenuButton>().ClickButton);
		musicButton.onClick.AddListener(musicButton.gameObject.AddComponent<MusicButton>().ClickButton);

		var volumeButton = Btn("Button_volume", canvas, 100, -450, 140, 140, "volume_on");
		volumeButton.spriteState = States("volume");
		// VolumeControl is given only the menu's click audio, not the Music object.
		volumeButton.gameObject.AddComponent<VolumeControl>().audioObjs = new[] { clickAudio };
		volumeButton.onClick.AddListener(volumeButton.gameObject.AddComponent<ClickMenuButton>().ClickButton);
		volumeButton.onClick.AddListener(volumeButton.gameObject.AddComponent<VolumeButton>().ClickButton);
	}

	// A menu button: its click sound, then its action.
	static Button MenuButton(string name, GameObject canvas, float x, float y, float w, float h) {
		var b = Btn(name, canvas, x, y, w, h);
		b.onClick.AddListener(b.gameObject.AddComponent<ClickMenuButton>().ClickButton);
		b.onClick.AddListener(b.gameObject.AddComponent<NormalButton>().ClickButton);
		return b;
	}

	// The on sprite's states; the disabled sprite is the off picture, which MusicButton and VolumeButton show.
	static SpriteState States(string what) {
		// For example, States("music") gives music_on_highlighted, music_on_pressed and music_off.
		return new SpriteState { highlightedSprite = Sp(what + "_on_highlighted"), pressedSprite = Sp(what + "_on_pressed"), disabledSprite = Sp(what + "_off") };
	}

	// ---- Panda_Level ----

	static readonly string[] pandaSounds = {
		"dancing", "eatbamboo", "fart", "playballs", "singing", "clickhead", "clickrightface", "clickleftface",
		"clicklefthand", "clickrighthand", "clicktummy", "jump", "wantsleep", "snore", "falldown", "spare",
		"button", "wakeup", "feedbottle", "comeback", "runaway" };

	static void Level() {
		// The Level camera differs from the others by carrying CameraMove with speed 10.
		MainCamera().AddComponent<CameraMove>().speed = 10;
		var prefabs = Prefabs();
		// Digit, Hand, FartParticle, Effect_num and the spin effects are templates under the
		// inactive Prefabs holder.
		var digit = Ui("Digit", prefabs, 0, 0, 22, 32);
		var hand = Ui("Hand", prefabs, 0, 0, 60, 60);
		hand.AddComponent<DUIRayIgnore>();
		var fart = Obj("FartParticle", prefabs, 0, 0);
		var effectNum = Ui("Effect_num", prefabs, 0, 0, 80, 40);
		var spinEffects = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			// Builds Effect_x2 to Effect_x5, each holding Glow, Coins and its own label. For i = 0
			// the object is Effect_x2 with Label_x2; for i = 3 it is Effect_x5 with Label_x5.
			spinEffects[i] = Rect("Effect_x" + (i + 2), prefabs, 0, 0, 400, 400);
			foreach (var part in new[] { "Glow", "Coins", "Label_x" + (i + 2) }) Ui(part, spinEffects[i], 0, 0, 400, 400);
		}

		var otherAudio = Obj("OtherAudio", null, 0, 0);
		otherAudio.AddComponent<AudioSource>();
		otherAudio.AddComponent<OtherAudioControl>().click = new[] { Clip("explain", 2) };
		var turntableAudio = Obj("TurntableAudio", null, 0, 0);
		turntableAudio.AddComponent<AudioSource>();

		// The panda: its animations and sounds, body parts and their colliders.
		var panda = Obj("Panda", null, 360, 560);
		PandaAnimations(panda.AddComponent<Animation>());
		panda.AddComponent<AudioSource>();
		// ConvertAll keeps the order of pandaSounds, so each sound's index in that array is its
		// index in audioClick. All 21 clips last 1 s except snore at 2 s.
		panda.AddComponent<AudioControl>().audioClick = Array.ConvertAll(pandaSounds, s => Clip(s, s == "snore" ? 2 : 1));
		var pandaControl = panda.AddComponent<PandaControl>();
		// The panda is its own audio object, since its AudioSource is added just above.
		pandaControl.audioObj = panda;
		pandaControl.fartParticleClone = fart;
		pandaControl.body = Obj("Body", panda, 0, 0);
		pandaControl.root = Obj("Root", panda, 0, 0);
		pandaControl.bamboo = Obj("Bamboo", pandaControl.body, 40, 120);
		pandaControl.grass = new[] { Obj("Grass_1", pandaControl.body, 30, 150), Obj("Grass_2", pandaControl.body, -30, 150) };
		pandaControl.rightGrass = Obj("RightGrass", pandaControl.body, -20, 160);
		pandaControl.leftGrass = Obj("LeftGrass", pandaControl.body, 20, 160);
		pandaControl.bottle = Obj("Bottle", pandaControl.body, 120, 100);
		pandaControl.balls = new[] { Obj("Ball_1", pandaControl.body, -60, 60), Obj("Ball_2", pandaControl.body, 0, 60), Obj("Ball_3", pandaControl.body, 60, 60) };
		// The body-part colliders hang directly from the panda, not from Body. They sit at z -1,
		// with x and y in pixels from the panda's origin.
		Box("Head", panda, 0, 280, -1, 240, 160);
		Box("RightFace", panda, -90, 170, -1, 90, 80);
		Box("LeftFace", panda, 90, 170, -1, 90, 80);
		Box("RightHand", panda, -170, 20, -1, 100, 160);
		Box("LeftHand", panda, 170, 20, -1, 100, 160);
		Box("Tummy", panda, 0, 0, -1, 180, 200);
		Box("Leg", panda, 0, -220, -1, 300, 100);
		// PandaControl moves the sleep area in front of the body (z -1.5) while it sleeps.
		pandaControl.sleepArea = Box("SleepArea", panda, -3.6f, -1.46f, -0.5f, 560, 720);
		Hidden(pandaControl.sleepArea);
		// Off screen until a panel slides it over the panda (x 0) to block body taps.
		var stopBodyTouch = Box("StopBodyTouch", panda, 1000, 0, -5, 720, 900);
		Hidden(stopBodyTouch);

		var canvas = CanvasObj();
		// The canvas carries both AutoSetButtonInScreen and AutoSelect.
		var autoSet = canvas.AddComponent<AutoSetButtonInScreen>();
		var autoSelect = canvas.AddComponent<AutoSelect>();
		Ui("Level_bg", canvas, 0, 0, 720, 1280);
		// Loading is a full-screen image carrying SetActiveFalse.
		Ui("Loading", canvas, 0, 0, 720, 1280).AddComponent<SetActiveFalse>();
		var gold = Rect("Gold", canvas, 0, 0, 0, 0);
		var goldControl = gold.AddComponent<GoldNumControl>();
		goldControl.clone = digit;
		// GoldNumControl clones the digit template. Its sprite index 10 is the sign named blank.
		goldControl.numSprites = Digits("blank");

		// Put under the canvas after the buttons: the hand that points at eat bamboo lies over it.
		var powerBar = Rect("PowerBar", null, 0, 0, 0, 0);
		var numControl = powerBar.AddComponent<NumControl>();
		// The three bar layers share y 400 and are added frame first and front last, so Bar_Front
		// draws over Bar_Bg.
		numControl.image_Bar_Bg = Ui("Image_Bar_Bg", powerBar, 0, 400, 420, 50);
		numControl.bar_Bg = Ui("Bar_Bg", powerBar, 0, 400, 400, 40);
		numControl.bar_Front = Ui("Bar_Front", powerBar, 0, 400, 400, 40);
		numControl.clone = digit;
		numControl.numSprites = Digits("slash");
		numControl.handClone = hand;
		numControl.goldNumObj = gold;
		// The five disabled sprites follow the order of the first five entries of barNames.
		numControl.disableButton = new[] { Sp("fart_off"), Sp("dancing_off"), Sp("playballs_off"), Sp("feedbottle_off"), Sp("singing_off") };

		// Button_reset is 0 x 0 at the canvas centre and is the button handed to AutoSelect.
		var reset = Btn("Button_reset", canvas, 0, 0, 0, 0);
		autoSelect.selectable = reset;

		// The function buttons. AutoSetButtonInScreen halves these positions on the 720 x 1280 screen.
		var bars = new BarControl[8];
		string[] barNames = { "Button_fart", "Button_dancing", "Button_playballs", "Button_feedbottle", "Button_singing", "Button_eatbamboo", "Button_menu", "Button_more" };
		// The bottom six sit 240 apart from x -600 to 600, and menu and more sit in the top
		// corners. Every x here is beyond the canvas's 360 px half-width, so these local positions
		// lie off screen.
		float[,] barPos = { { -600, -1120 }, { -360, -1120 }, { -120, -1120 }, { 120, -1120 }, { 360, -1120 }, { 600, -1120 }, { -600, 1120 }, { 600, 1120 } };
		for (int i = 0; i < 8; i++) {
			var b = Btn(barNames[i], canvas, barPos[i, 0], barPos[i, 1], 110, 110);
			b.tag = "Button";
			bars[i] = b.gameObject.AddComponent<BarControl>();
			// All eight bars share the same panda, reset, power bar, audio and gold objects. Each
			// runs BarActive when clicked.
			b.onClick.AddListener(bars[i].BarActive);
			bars[i].panda = panda;
			bars[i].resetObj = reset.gameObject;
			bars[i].numObj = powerBar;
			bars[i].otherAudioObj = otherAudio;
			bars[i].audioObj = panda;
			bars[i].goldObj = gold;
		}
		// The range 0..5 takes indices 0 to 4, from fart to singing, which matches disableButton.
		// Eat bamboo (index 5) is wired separately as eatButton, and menu and more are left out.
		numControl.allButtons = Array.ConvertAll(bars, b => b.gameObject)[0..5];
		numControl.eatButton = bars[5].gameObject;
		// With false, the bar keeps its local position (0, 0), now read from the canvas centre.
		// SetParent makes it the canvas's last child so far, after the eight bars and
		// Button_reset.
		powerBar.transform.SetParent(canvas.transform, false);

		var spin = Btn("Button_spin", canvas, 600, 860, 100, 100).gameObject.AddComponent<SpinMenuButton>();
		spin.stopBodyTouch = stopBodyTouch;
		spin.GetComponent<Button>().onClick.AddListener(spin.MyClick);
		// Nine objects in all: the eight bars in barNames order, then the spin button.
		autoSet.buttons = new[] { bars[0].gameObject, bars[1].gameObject, bars[2].gameObject, bars[3].gameObject, bars[4].gameObject, bars[5].gameObject, bars[6].gameObject, bars[7].gameObject, spin.gameObject };

		var bonus = Btn("Button_bonus", canvas, -300, 430, 100, 100).gameObject.AddComponent<BonusButton>();
		bonus.stopBodyTouch = stopBodyTouch;
		bonus.GetComponent<Button>().onClick.AddListener(bonus.MyClick);
		var bonusIcon = Ui("BonusIcon", bonus.gameObject, 0, 0, 100, 100);
		// WhenNoMoney sits on the eat-bamboo button and points at the bonus button.
		bars[5].gameObject.AddComponent<WhenNoMoney>().bonusObj = bonus.gameObject;
		var buttonGold = Btn("Button_gold", canvas, -150, 488, 80, 80).gameObject.AddComponent<ButtonGold>();
		buttonGold.GetComponent<Button>().onClick.AddListener(buttonGold.MyClick);

		var test = Btn("Test_button_01", canvas, 300, 300, 100, 60);
		// The test button gets a Rigidbody with gravity off.
		test.gameObject.AddComponent<Rigidbody>().useGravity = false;
		test.onClick.AddListener(test.gameObject.AddComponent<TestButtonControl>().TestButtonClick);
		Rect("EffectNumNormal", canvas, 0, 0, 0, 0).AddComponent<EffectNumNormal>().clone = effectNum;
		// A click on the test button runs TestButtonClick, then JumpAcitve on Effect_jump.
		test.onClick.AddListener(Ui("Effect_jump", canvas, 0, -200, 80, 40).AddComponent<EffectNums>().JumpAcitve);

		// The lucky wheel's panel: shut (scale 0) until Button_spin opens it.
		var panelSpinObj = Rect("PanelSpin", canvas, 0, 0, 0, 0);
		var panelSpin = panelSpinObj.AddComponent<PanelSpin>();
		panelSpinObj.AddComponent<UIDepth>().order = 10;
		// Panel_black_spin has an Image, so Shut also makes it clear. Panel_spin is a bare Rect,
		// so only its scale is set to 0.
		panelSpin.panelblack = Shut(Ui("Panel_black_spin", panelSpinObj, 0, 0, 720, 1280));
		panelSpin.panel1 = Shut(Rect("Panel_spin", panelSpinObj, 0, 0, 0, 0));
		var p = panelSpin.panel1;
		// Drawn in this order: the background first, the buttons over it.
		var spinBg = Ui("Spin_bg", p, 0, 0, 680, 1000);
		var spinTitle = Ui("Spin_title", p, 0, 440, 300, 60);
		var turntable = Ui("Turntable", p, 0, 0, 480, 480).AddComponent<TurntableControl>();
		var light = Ui("Light", p, 0, 0, 520, 520);
		var pointer = Ui("Pointer", p, 0, 250, 60, 80);
		var spinGoldBg = Ui("SpinGold_bg", p, 0, 350, 200, 60);
		var add = Btn("Button_add", p, 150, 350, 80, 80);
		var minus = Btn("Button_minus", p, -150, 350, 80, 80);
		var go = Btn("Button_go", p, 0, -330, 200, 100);
		var quit = Btn("Button_quit_spin", p, 290, 470, 80, 80);
		// This list puts minus before add, unlike the build order. Index 3 is Light, which is what
		// turntable.lightObj reads below.
		panelSpin.allChildrens = new[] { spinBg, spinTitle, turntable.gameObject, light, pointer, spinGoldBg,
			minus.gameObject, add.gameObject, go.gameObject, quit.gameObject };
		var spinGold = Rect("SpinGold", p, 0, 0, 0, 0);
		var spinGoldNums = spinGold.AddComponent<SpinGoldNums>();
		spinGoldNums.clone = digit;
		spinGoldNums.numSprites = Digits("blank");
		// SpinEffect hangs from the canvas rather than the wheel's panel. It holds the four
		// Effect_x templates and its own black panel, shut.
		var spinEffect = Rect("SpinEffect", canvas, 0, 0, 0, 0).AddComponent<SpinEffectCreate>();
		spinEffect.clones = spinEffects;
		spinEffect.panel = Shut(Ui("Panel_black_effect", spinEffect.gameObject, 0, 0, 720, 1280));
		Rect("EffectSpinNum", p, 0, 0, 0, 0).AddComponent<EffectSpinNum>().clone = effectNum;
		turntable.lightObj = panelSpin.allChildrens[3];
		turntable.musicPlayer = turntableAudio.GetComponent<AudioSource>();
		// Three clips: turning (8 s), stop (2 s) and no money (1 s).
		turntable.turntableMusic = new[] { Clip("turntable_turning", 8), Clip("turntable_stop", 2), Clip("turntable_nomoney", 1) };
		turntable.gold = gold;
		turntable.spinGold = spinGold;
		turntable.effectObj = spinEffect.gameObject;
		turntable.bonusObj = bonus.gameObject;
		var spinAdd = add.gameObject.AddComponent<SpinButtonAdd>();
		spinAdd.spinGold = spinGold;
		add.onClick.AddListener(spinAdd.myClick);
		var spinMinus = minus.gameObject.AddComponent<SpinButtonMinus>();
		spinMinus.spinGold = spinGold;
		minus.onClick.AddListener(spinMinus.myClick);
		var spinGo = go.gameObject.AddComponent<SpinButton>();
		spinGo.turntable = turntable.gameObject;
		go.onClick.AddListener(spinGo.MyClick);
		var spinQuit = quit.gameObject.AddComponent<SpinQuitButton>();
		spinQuit.panelSpinObj = panelSpinObj;
		spinQuit.turntableObj = turntable.gameObject;
		quit.onClick.AddListener(spinQuit.MyClick);
		spin.panelSpinObj = panelSpinObj;
		// The spin button and PandaControl are both given the wheel's panel.
		pandaControl.panelSpin = panelSpinObj;

		// The video bonus panel: shut until Button_bonus or Button_gold opens it.
		var panelBonusObj = Rect("PanelBonus", canvas, 0, 0, 0, 0);
		var panelBonus = panelBonusObj.AddComponent<PanelBonus>();
		// Over the wheel's panel, which opens it when the wager is above the gold.
		panelBonusObj.AddComponent<UIDepth>().order = 20;
		panelBonus.panelblack = Shut(Ui("Panel_black_bonus", panelBonusObj, 0, 0, 720, 1280));
		panelBonus.panel1 = Shut(Rect("Panel_bonus", panelBonusObj, 0, 0, 0, 0));
		var bonusBg = Ui("Bonus_bg", panelBonus.panel1, 0, 0, 600, 500);
		var videoImage = Ui("Image_video", panelBonus.panel1, 0, 80, 200, 150);
		var yes = Btn("Button_yes", panelBonus.panel1, 0, -120, 240, 100);
		var bonusQuit = Btn("Button_quit_bonus", panelBonus.panel1, 260, 210, 80, 80);
		// The panel's list holds Bonus_bg, Button_yes and the quit button; Image_video goes only
		// to BonusYes.
		panelBonus.allChildrens = new[] { bonusBg, yes.gameObject, bonusQuit.gameObject };
		var bonusYes = yes.gameObject.AddComponent<BonusYes>();
		bonusYes.gold = gold;
		bonusYes.buttonQuit = bonusQuit.gameObject;
		bonusYes.image = videoImage;
		bonusYes.bonus = bonusIcon;
		yes.onClick.AddListener(bonusYes.myClick);
		var bonusQuitButton = bonusQuit.gameObject.AddComponent<BonusQuitButton>();
		bonusQuitButton.panelBonusObj = panelBonusObj;
		bonusQuit.onClick.AddListener(bonusQuitButton.MyClick);
		bonus.panelBonusObj = panelBonusObj;
		buttonGold.panelBonusObj = panelBonusObj;

		var levelSound = Obj("LevelSound", null, 0, 0).AddComponent<Level_SoundControl>();
		// All three objects handed to Level_SoundControl carry an AudioSource.
		levelSound.volumeObjs = new[] { panda, otherAudio, turntableAudio };
	}

	/// <summary>
	/// Adds 26 clips. Idle, sleep, listening and speak loop. Runaway holds its last frame once it
	/// ends. Every other clip plays once, which is Anim's default.
	/// </summary>
	static void PandaAnimations(Animation a) {
		foreach (var name in new[] { "idle", "sleep", "listening", "speak" }) Anim(a, name, 3, WrapMode.Loop);
		Anim(a, "runaway", 4, WrapMode.ClampForever);
		Anim(a, "comeback", 1.5f);
		Anim(a, "wantsleep", 2);
		Anim(a, "wakeup", 1.2f);
		Anim(a, "dancing", 4.1f);
		Anim(a, "eatbamboo", 14.1f);
		Anim(a, "fart", 2.1f);
		Anim(a, "singing", 79.5f);
		// Playing balls is three clips, begin, mid and end, while pandaSounds has a single
		// playballs sound.
		Anim(a, "playballsbegin", 1.2f);
		Anim(a, "playballsmid", 1.5f);
		Anim(a, "playballsend", 1.5f);
		Anim(a, "feedbottle", 7.3f);
		Anim(a, "falldown", 7.5f);
		foreach (var name in new[] { "clickhead", "clickrightface", "clickleftface", "clickrighthand", "clicklefthand", "clicktummy" }) Anim(a, name, 1);
		Anim(a, "jump", 1.2f);
		Anim(a, "listenbegin", 0.7f);
		Anim(a, "listenend", 0.5f);
	}

	// ---- Level_Susliks ----

	static void Susliks() {
		MainCamera();
		var prefabs = Prefabs();
		var digit = Ui("Digit", prefabs, 0, 0, 24, 34);
		var dust = Ui("RunDust", prefabs, 0, 0, 120, 60);
		var suslik = Ui("Suslik", prefabs, 0, 0, 150, 150);
		suslik.AddComponent<SuslikOndestroy>().runEffectClone = dust;
		var faint = Ui("Faint", prefabs, 0, 0, 150, 150, "faint_1");
		// Faint starts on faint_1 and is given both faint frames.
		faint.AddComponent<SuslikFaint>().faints = new[] { Sp("faint_1"), Sp("faint_2") };
		var hammer = Ui("Hammer", prefabs, 0, 0, 120, 120);
		var plus = Ui("Plus100", prefabs, 0, 0, 100, 50);
		// Only Plus100 carries _100Effect; Minus20 has no script.
		plus.AddComponent<_100Effect>();
		var minus = Ui("Minus20", prefabs, 0, 0, 100, 50);

		var clickAudio = Obj("ClickAudio", null, 0, 0);
		var clicks = clickAudio.AddComponent<SuslikMouseClickAudio>();
		clicks.audioPlayer = clickAudio.AddComponent<AudioSource>();
		// Index 0 is the hit clip and index 1 the miss clip.
		clicks.mouseClickAudio = new[] { Clip("hit", 0.4f), Clip("miss", 0.4f) };
		var suslikAudioObj = Obj("SuslikAudio", null, 0, 0);
		var suslikAudio = suslikAudioObj.AddComponent<SuslikAudio>();
		suslikAudio.audioPlayer = suslikAudioObj.AddComponent<AudioSource>();
		suslikAudio.suslikAudios = new[] { Clip("suslik_faint", 0.6f) };
		suslikAudio.clickAudioObj = clickAudio;

		var canvas = CanvasObj();
		Ui("Susliks_bg", canvas, 0, 0, 720, 1280);
		// Four rows of three holes; each hole's collider is named by its cell, 1 to 12.
		var boards = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			boards[i] = Rect("Board" + (i + 1), canvas, 0, 0, 0, 0);
			// Holes are 200 x 170, spaced 225 across and 185 down, leaving gaps of 25 and 15 px.
			// Cell i*3 + j + 1 sits at x = -225 + 225j and y = 80 - 185i. Cell 1 is at (-225, 80);
			// cell 12 is at (225, -475).
			for (int j = 0; j < 3; j++) Box((i * 3 + j + 1).ToString(), boards[i], -225 + 225 * j, 80 - i * 185, 0, 200, 170);
		}
		Rect("RunEffect", canvas, 0, 0, 0, 0);
		var score = Rect("Score", canvas, 0, 0, 0, 0);
		var scoreNums = score.AddComponent<SuslikScoreNums>();
		scoreNums.clone = digit;
		// Score, time, end score and best all use the colon sign at index 10.
		scoreNums.numSprites = Digits("colon");
		var time = Rect("Time", canvas, 0, 0, 0, 0);
		var timeNums = time.AddComponent<SuslikTimeNums>();
		timeNums.clone = digit;
		timeNums.numSprites = Digits("colon");
		timeNums.scoreObj = score;
		var effects = Rect("Effects", canvas, 0, 0, 0, 0);
		var effectNums = effects.AddComponent<SuslikEffectNums>();
		effectNums.cloneAdd = plus;
		effectNums.cloneMinus = minus;
		// Effects is both the holder of SuslikEffectNums and its parent for the minus effects.
		effectNums.mouseMinusParent = effects;

		// The round's end panel: shut until the time runs out.
		var panelObj = Rect("SuslikPanel", canvas, 0, 0, 0, 0);
		var panel = panelObj.AddComponent<SuslikPanel>();
		panel.panelblack = Shut(Ui("Panel_black_end", panelObj, 0, 0, 720, 1280));
		panel.panel1 = Shut(Rect("Panel_end", panelObj, 0, 0, 0, 0));
		var endBg = Ui("End_bg", panel.panel1, 0, 0, 600, 600);
		var restart = Btn("Button_restart", panel.panel1, 0, -200, 240, 100);
		// End_title is built inline as the third entry of the list.
		panel.allChildrens = new[] { endBg, restart.gameObject, Ui("End_title", panel.panel1, 0, 220, 300, 80) };
		var panelNum = Rect("PanelScore", panel.panel1, 0, 0, 0, 0).AddComponent<SuslikPanelNum>();
		panelNum.clone = digit;
		panelNum.numSprites = Digits("colon");
		panelNum.scoreObj = score;
		var best = Rect("Best", panel.panel1, 0, 0, 0, 0).AddComponent<HighestNum>();
		best.clone = digit;
		best.numSprites = Digits("colon");
		// The end panel's score is given the best-score object as highObj.
		panelNum.highObj = best.gameObject;
		panel.panelNumObj = panelNum.gameObject;
		panel.timeObj = time;
		var restartButton = restart.gameObject.AddComponent<SuslikRestartButton>();
		restartButton.panel = panelObj;
		restart.onClick.AddListener(restartButton.myClick);

		// The back button carries a collider, so that CreateSusliks does not count its tap as a miss.
		var back = Btn("Button_back", canvas, -300, 560, 100, 100);
		back.onClick.AddListener(back.gameObject.AddComponent<ButtonBackToPanda>().myClick);
		// The collider is as large as the button and sits at z -1.
		Box("Back_collider", back.gameObject, 0, 0, -1, 100, 100);

		var create = Obj("CreateControl", null, 0, 0).AddComponent<CreateSusliks>();
		create.normalClone = suslik;
		create.faintClone = faint;
		create.hammerClone = hammer;
		create.hammerParent = canvas;
		create.holeBoards = boards;
		create.scoreObj = score;
		create.effectObj = effects;
		create.panel = panelObj;
		create.AudioObj = suslikAudioObj;
		create.AudioClickObj = clickAudio;
		// The time display is given the CreateControl object as allDataObj.
		timeNums.allDataObj = create.gameObject;
	}

	// ---- Helpers ----

	static GameObject Obj(string name, GameObject parent, float x, float y, float z = 0) {
		return Place(new GameObject(name), parent, x, y, z);
	}

	/// <summary>
	/// The parent is set first with false, so x, y and z are read relative to that parent. With no
	/// parent they are world values; for example, Obj("Panda", null, 360, 560) lands at world (360,
	/// 560).
	/// </summary>
	static GameObject Place(GameObject go, GameObject parent, float x, float y, float z) {
		if (parent != null) go.transform.SetParent(parent.transform, false);
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	// A UI element of w x h, without a picture.
	static GameObject Rect(string name, GameObject parent, float x, float y, float w, float h) {
		// Created with a RectTransform so that sizeDelta can set its w x h.
		var go = Place(new GameObject(name, typeof(RectTransform)), parent, x, y, 0);
		((RectTransform)go.transform).sizeDelta = new Vector2(w, h);
		return go;
	}

	// A UI image; its sprite is named by what it shows, the object's name unless given.
	static GameObject Ui(string name, GameObject parent, float x, float y, float w, float h, string sprite = null) {
		var go = Rect(name, parent, x, y, w, h);
		// Ui("Digit", ...) gets the sprite named Digit. Btn("Button_music", ..., "music_on") gets
		// music_on.
		go.AddComponent<Image>().sprite = Sp(sprite ?? name);
		return go;
	}

	static Button Btn(string name, GameObject parent, float x, float y, float w, float h, string sprite = null) {
		// The Button goes on the same object as the Image that Ui made.
		return Ui(name, parent, x, y, w, h, sprite).AddComponent<Button>();
	}

	// A collider box of w x h in screen pixels, with a mesh that DisenableScript hides.
	static GameObject Box(string name, GameObject parent, float x, float y, float z, float w, float h) {
		var go = Obj(name, parent, x, y, z);
		// The collider is one unit deep.
		go.AddComponent<BoxCollider>().size = new Vector3(w, h, 1);
		return go;
	}

	/// <summary>
	/// Adds a MeshRenderer and DisenableScript to the object.
	/// </summary>
	static void Hidden(GameObject go) {
		go.AddComponent<MeshRenderer>();
		go.AddComponent<DisenableScript>();
	}

	// A panel part shut at scale 0 and clear, as the panels leave them when closed.
	static GameObject Shut(GameObject go) {
		go.transform.localScale = Vector3.zero;
		var image = go.GetComponent<Image>();
		if (image != null) image.color = new Color(0, 0, 0, 0);
		return go;
	}

	static GameObject MainCamera() {
		// Stands at the screen's centre, (360, 640), 10 units back.
		var cam = Obj("Main Camera", null, 360, 640, -10);
		// The MainCamera tag is what Camera.main looks for.
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		return cam;
	}

	static GameObject CanvasObj() {
		// Children's local positions are offsets from the screen's centre. For example,
		// Button_title at (0, 380) lands at world (360, 1020).
		var canvas = Place(new GameObject("Canvas", typeof(RectTransform)), null, 360, 640, 0);
		canvas.AddComponent<Canvas>();
		return canvas;
	}

	// Prefabs live under an inactive holder; their clones are active.
	static GameObject Prefabs() {
		// Everything under the inactive holder is inactive in the hierarchy, so GameObject.Find
		// does not reach it.
		var holder = Obj("Prefabs", null, 0, 0);
		holder.SetActive(false);
		return holder;
	}

	static Sprite Sp(string name) { return new Sprite { name = name }; }

	// num0 to num9, then the sign at index 10.
	static Sprite[] Digits(string sign) {
		// Eleven sprites: for example, Digits("colon")[3] is num3 and [10] is colon.
		var sprites = new Sprite[11];
		for (int i = 0; i < 10; i++) sprites[i] = Sp("num" + i);
		sprites[10] = Sp(sign);
		return sprites;
	}

	static AudioClip Clip(string name, float length) { return new AudioClip { name = name, length = length }; }

	static void Anim(Animation a, string name, float length, WrapMode mode = WrapMode.Once) {
		// Each clip gets only a length and a wrap mode, and is stored under the given name.
		a.AddClip(new AnimationClip { length = length, wrapMode = mode }, name);
	}
}
