// Panda_Menu: start, buttons, music and sound toggles, Escape.
using UnityEngine;
using Xunit;

/// <summary>
/// Each test loads Panda_Menu itself from the cleared prefs set up by Play.
/// </summary>
public class MenuTests : Play {

	[Fact]
	public void MenuStartsWithSettingsFocusDotAndMusic() {
		Load("Panda_Menu");
		// On a first start Music and Volume are stored as 1, the frame rate is set to 30, and
		// focus sits on the title.
		Assert.Equal(1, Pref("Music"));
		Assert.Equal(1, Pref("Volume"));
		Assert.Equal(30, UnityEngine.Application.targetFrameRate);
		Assert.Equal("Button_title", Selected());
		Assert.NotNull(Find("RedDot(Clone)"));
		Assert.True(Playing("Music"));
		SaidInOrder("scene Panda_Menu", "sound Music bgm");
	}

	[Fact]
	public void MoreShareAndGoodJobCallAndroidWithTheClickSound() {
		Load("Panda_Menu");
		// Clears the load's output so that SaidInOrder sees only what the buttons print.
		Said();
		foreach (var (button, param) in new[] { ("Button_menu_more", 7), ("Button_menu_share", 1), ("Button_menu_goodjob", 0) }) {
			Run("tap " + button, "wait 0.1");
			// Each button sends its saveParam number before the click sound, and focus returns to
			// the title each time.
			SaidInOrder("android saveParam " + param, "sound MenuClickAudio click");
			Assert.Equal("Button_title", Selected());
		}
		// The red dot is gone after the first round of taps, stays gone after another tap on more,
		// and MoreGames is stored as 0.
		Assert.Null(Find("RedDot(Clone)"));
		Run("tap Button_menu_more", "wait 0.1");
		Assert.Null(Find("RedDot(Clone)"));
		Assert.Equal(0, Pref("MoreGames"));
	}

	[Fact]
	public void PlayShowsTheAdAndOpensTheLevel() {
		Load("Panda_Menu");
		Run("tap Button_menu_play");
		// saveParam 3 goes out before the scene change, and the level opens with the comeback
		// animation and sound.
		SaidInOrder("android saveParam 3", "scene Panda_Level", "anim Panda comeback", "sound Panda comeback");
	}

	[Fact]
	public void SuslikButtonOpensTheMiniGame() {
		Load("Panda_Menu");
		Run("tap Button_suslik");
		SaidInOrder("android setCanNotTalk 0", "scene Level_Susliks");
	}

	[Fact]
	public void MusicToggleStopsAndPlaysTheBgmAndIsKept() {
		Load("Panda_Menu");
		Run("tap Button_music");
		Assert.False(Playing("Music"));
		Assert.Equal(0, Pref("Music"));
		Assert.Equal("music_off", Get<UnityEngine.UI.Image>("Button_music").sprite.name);
		Assert.Equal("Button_title", Selected());
		Run("tap Button_music");
		Assert.True(Playing("Music"));
		Assert.Equal(1, Pref("Music"));
		Assert.Equal("music_on", Get<UnityEngine.UI.Image>("Button_music").sprite.name);

		// The test and test1 messages stop and restart the music without a tap on the button.
		Run("send Button_music test x");
		Assert.False(Playing("Music"));
		Run("send Button_music test1 x");
		Assert.True(Playing("Music"));

		// A stored 0 is kept by DataController: the next start is silent.
		Run("tap Button_music");
		Load("Panda_Menu");
		Assert.Equal(0, Pref("Music"));
		Assert.False(Playing("Music"));
		Assert.Equal("music_off", Get<UnityEngine.UI.Image>("Button_music").sprite.name);
	}

	[Fact]
	public void SoundToggleMutesTheListedSourcesAndIsKept() {
		Load("Panda_Menu");
		Run("tap Button_volume");
		Assert.Equal(0, Pref("Volume"));
		// Muting applies at once. The click still plays, logged as muted, at volume 0.
		Assert.Equal(0, Get<UnityEngine.AudioSource>("MenuClickAudio").volume);
		Run("wait 0.1");
		SaidInOrder("sound MenuClickAudio click muted");

		Load("Panda_Menu");
		Assert.Equal(0, Get<UnityEngine.AudioSource>("MenuClickAudio").volume);
		Assert.Equal("volume_off", Get<UnityEngine.UI.Image>("Button_volume").sprite.name);
		Run("tap Button_volume");
		Assert.Equal(1, Pref("Volume"));
		Assert.Equal(1, Get<UnityEngine.AudioSource>("MenuClickAudio").volume);

		// On a first start VolumeControl may wake before DataController stores Volume: sound stays on.
		PlayerPrefs.DeleteAll();
		// The component is added while its object is inactive. This sets audioObjs before Unity
		// wakes it on SetActive(true). With no Volume key stored, the source stays at 1.
		var source = new GameObject("Source", typeof(AudioSource));
		var control = new GameObject("Control");
		control.SetActive(false);
		control.AddComponent<VolumeControl>().audioObjs = new[] { source };
		control.SetActive(true);
		Assert.Equal(1, source.GetComponent<AudioSource>().volume);
	}

	[Fact]
	public void EscapeOpensTheExitDialog() {
		Load("Panda_Menu");
		// Escape asks Android for saveParam 2.
		Run("key Escape");
		SaidInOrder("android saveParam 2");
	}
}
