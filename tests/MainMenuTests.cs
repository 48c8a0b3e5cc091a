/*
 * Drives the main menu and its boards with shell clicks and drags, and reads the results from the
 * scene dump (buttons, messages, popup texts) and from GameConfig, PlayerPrefs and Screen. A new
 * Shell stands in for a restart of the program, and values kept in PlayerPrefs, such as saves,
 * language and resolution, must carry over into it. Tests that start in a location use
 * Play.StartIn, and tests that start on the menu use Play.Start, which clears PlayerPrefs first.
 * Loads and intros are given a set number of frames before the scene is checked.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MainMenuTests
{
	[Fact]
	public void ASlotSavedInALocationLoadsFromTheContinueBoard()
	{
		Shell shell = Play.StartIn("RuchOporu", "Episode3");
		shell.Run("verb ROWlacznik3Pom Use");
		shell.Run("save 4");
		// With a slot saved, the restarted menu offers Continue, and the dump shows the Continue
		// and Credits buttons.
		shell = new Shell();
		Assert.Contains("buttons: Continue Credits", shell.Run("scene"));

		shell.Run("click Continue");
		string board = shell.Run("scene");
		// The board numbers its buttons one higher than the slots: slot 4, saved above, shows on
		// Save5 as "4. RuchOporu", and Save1 holds the quick save.
		Assert.Contains("buttons: Back Save1 Save2 Save3 Save4 Save5 Save6", board);
		Assert.Contains("Save5/Message: 4. RuchOporu", board);
		// The Continue board has no NewGame button.
		Assert.DoesNotContain("NewGame", board);
		shell.Run("click Save5");
		shell.Run("frames 120");

		Assert.Contains("scene RuchOporu", shell.Run("scene"));
		// The light switched on before saving is back after the load.
		Assert.Contains("ROWlacznik3Pom: RO_Swiatlo3PomOn", shell.Run("items"));
	}

	[Fact]
	public void ANewGameWithHintsBeginsInTheFirstCellarAfterTheIntro()
	{
		Shell shell = Play.Start();

		shell.Run("click NewGame");
		// Yes on the hint popup that NewGame opens turns hints on, and 900 frames let the intro
		// run through to the first cellar.
		shell.Run("click Yes");
		shell.Run("frames 900");

		Assert.Contains("scene PiwnicaKretesa1", shell.Run("scene"));
		Assert.Equal(Episode.Episode1, AdventureManager.Instance.CurrentScene.CurrentEpisode);
		Assert.Contains("TutorialPiwnica1: ItemState1", shell.Run("items"));
		Assert.True(GameConfig.HintOn);
	}

	[Fact]
	public void AnOptionChangedOnTheOptionsBoardIsReadBackAfterARestart()
	{
		Shell shell = Play.Start();
		bool before = GameConfig.AlwaysRun;
		shell.Run("click Options");
		shell.Run("click AlwaysRun");

		// Reloading the stored prefs and reading the options again stands in for a restart, so the
		// toggled value must come from storage.
		PlayerPrefs.Reload();
		GameConfig.ReadOptionValues();

		Assert.Equal(!before, GameConfig.AlwaysRun);
	}

	[Fact]
	public void ADeveloperKeyIsRefusedWithoutDeveloperMode()
	{
		Shell shell = Play.Start();
		shell.Run("load Rynek Episode2");
		SystemLanguage language = GameConfig.Language;

		// Without developer mode the O key changes neither the language nor the scene, which must
		// show no SPEECH.
		shell.Run("key O");

		Assert.Equal(language, GameConfig.Language);
		Assert.DoesNotContain("SPEECH", shell.Run("scene"));
	}

	[Fact]
	public void TheIntrosQuickSaveShowsOnTheMenuAndResumeLoadsIt()
	{
		Shell shell = Play.Start();
		shell.Run("load PiwnicaKretesa1 Episode1");
		shell.Run("frames 900");
		// The intro's 900 frames write a quick save, which the menu shows on Save1 as QUICK SAVE.
		shell.Run("load MainMenu");
		Assert.Contains("Save1/Message: QUICK SAVE", shell.Run("scene"));

		shell.Run("click Resume");
		shell.Run("frames 120");

		Assert.Contains("scene PiwnicaKretesa1", shell.Run("scene"));
		Assert.Contains("TutorialPiwnica1: ItemState1", shell.Run("items"));
	}

	[Fact]
	public void TheExitPopupsNoReturnsToTheMenuAndYesQuits()
	{
		Shell shell = Play.Start();
		// English is chosen first so that the popup texts asserted below are in English.
		shell.Run("click EnglishLanguage");
		shell.Run("click Exit");
		Assert.Contains("ExitPopup/Info: Quit the game?", shell.Run("scene"));

		shell.Run("click No");
		// No closes the popup, so no Yes button is left in the dump.
		Assert.DoesNotContain("Yes", shell.Run("scene"));
		shell.Run("click Exit");
		shell.Run("click Yes");

		Assert.True(Application.HasQuit);
	}

	[Fact]
	public void ThePolishButtonSwitchesTheMenuToPolish()
	{
		Shell shell = Play.Start();

		shell.Run("click PolishLanguage");
		shell.Run("click NewGame");

		Assert.Equal(SystemLanguage.Polish, GameConfig.Language);
		Assert.Contains("HintPopup/Info: Wlaczyc podpowiedzi?", shell.Run("scene"));

		// The choice holds after a restart.
		new Shell();
		Assert.Equal(SystemLanguage.Polish, GameConfig.Language);
	}

	[Fact]
	public void TheVolumeDialsSetTheVolumesAndTurningBothDownSwitchesSoundOff()
	{
		Shell shell = Play.Start();
		shell.Run("click Options");

		// A drag to x 160 turns music up past 0.9 with sound still on; dragging both dials to x
		// 100 brings music below 0.01 and SoundOn to false.
		shell.Run("drag MusicVolume 160 -1880");
		Assert.True(GameConfig.MusicVolume > 0.9f);
		Assert.True(GameConfig.SoundOn);
		shell.Run("drag MusicVolume 100 -1880");
		shell.Run("drag SfxSpeechVolume 100 -1940");

		Assert.True(GameConfig.MusicVolume < 0.01f);
		Assert.False(GameConfig.SoundOn);
	}

	[Fact]
	public void ANewResolutionIsKeptOnYesAndUndoneOnNo()
	{
		Shell shell = Play.Start();
		// A screen that has 1280x768 besides the start's display modes.
		Screen.resolutions = Screen.resolutions.Concat(new Resolution[] { new Resolution { width = 1280, height = 768 } }).ToArray();
		shell.Run("load MainMenu");
		shell.Run("click EnglishLanguage");
		shell.Run("click Options");
		int width = Screen.width;
		// Resolution2 opens no popup and changes neither the screen width nor WidthC in the prefs.
		shell.Run("click Resolution2");
		Assert.DoesNotContain("ResolutionPopup/Info", shell.Run("scene"));
		Assert.Equal(width, Screen.width);
		Assert.NotEqual(1152, PlayerPrefs.GetInt("WidthC"));

		// Resolution4 is the added 1280x768 mode; it asks for confirmation, and Yes applies 1280
		// and stores it in WidthC.
		shell.Run("click Resolution4");
		Assert.Contains("ResolutionPopup/Info: Keep this resolution?", shell.Run("scene"));
		shell.Run("click Yes");
		Assert.Equal(1280, Screen.width);
		Assert.Equal(1280, PlayerPrefs.GetInt("WidthC"));
		// Resolution15 switches the screen to 1920 at once, and No returns it to the last kept
		// 1280 without touching WidthC.
		shell.Run("click Resolution15");
		Assert.Equal(1920, Screen.width);
		shell.Run("click No");

		Assert.Equal(1280, Screen.width);
		Assert.Equal(1280, PlayerPrefs.GetInt("WidthC"));

		// A resolution of the same width is undone on No as well.
		shell.Run("click Resolution5");
		Assert.Equal(768, Screen.height);
		shell.Run("click No");
		// No returns the height from 768 to 720, even though the width did not change.
		Assert.Equal(720, Screen.height);
	}
}
