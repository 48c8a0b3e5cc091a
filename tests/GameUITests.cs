/*
 * The tests start a location through Play and act on its interface with shell commands (click,
 * frames, key, gui) or with calls on AdventureManager.Instance and its GameUI, CurrentScene and
 * CutsceneManager. They then read back the shell's inventory, scene, items and gui listings. The
 * frames commands between actions let the interface move before it is read.
 */
using UnityEngine;
using Xunit;

// The inventory bar, the fade, the map, hint mode, the notebook and the developer's debug console of a
// location started from the program's start.
public class GameUITests
{
	[Fact]
	public void TakenItemsStandInTheBarInOrderAndAUsedOneLeaves()
	{
		Shell shell = Play.StartIn("Rynek", "Episode2");
		AdventureManager manager = AdventureManager.Instance;

		manager.AddItemUI(AdventureItemType.Ser);
		manager.AddItemUI(AdventureItemType.Legitymacja);
		manager.AddItemUI(AdventureItemType.Cebula);
		shell.Run("frames 300");
		Assert.Equal("inventory: Ser Legitymacja Cebula", shell.Run("inventory"));

		manager.RemoveItemUI(AdventureItemType.Legitymacja);
		shell.Run("frames 300");

		Assert.Equal("inventory: Ser Cebula", shell.Run("inventory"));
	}

	// Taking the cheese in the first cellar puts it in the bar, as its cutscene updates it.
	[Fact]
	public void AnItemTakenInTheCellarStandsInTheBar()
	{
		Shell shell = Play.StartIn("PiwnicaKretesa1", "Episode1");
		Play.CellarTutorial(shell);

		shell.Run("click Ser1");
		shell.Run("frames 600");

		Assert.Contains("SerPiwnica1: ItemTaken", shell.Run("items"));
		Assert.Equal("inventory: SerPiwnica1", shell.Run("inventory"));
	}

	// Touching one item of the bar and then another uses them with each other: neither mixes
	// here, so the location plays its cannot-mix cutscene.
	[Fact]
	public void TwoItemsOfTheBarTouchedOneAfterTheOtherAreMixed()
	{
		Shell shell = Play.StartIn("Rynek", "Episode2");
		AdventureManager manager = AdventureManager.Instance;
		manager.AddItemUI(AdventureItemType.Ser);
		manager.AddItemUI(AdventureItemType.Cebula);
		shell.Run("frames 300");
		// The test registers its own cutscene, a 5-second TimeBlocker, under the cannot-mix id, so
		// the assertion below can compare it by reference.
		RootCutscene cantMix = new RootCutscene(GlobalCutscenes.KretesCantMix, new TimeBlocker(5F));
		CutsceneManager.Instance.AddCutscenes(cantMix);

		// The first touch only selects the cheese; no cutscene starts until the second item is
		// touched.
		shell.Run("click Ser");
		Assert.Null(CutsceneManager.Instance.PlayingCutscene);
		shell.Run("click Cebula");

		Assert.Same(cantMix, CutsceneManager.Instance.PlayingCutscene);
		Assert.Null(manager.GameUI.Selected);
	}

	[Fact]
	public void TheBarScrollsToShowAnItemAddedPastTheVisibleOnes()
	{
		Shell shell = Play.StartIn("Rynek", "Episode2");
		AdventureItemType[] items = { AdventureItemType.Ser, AdventureItemType.Legitymacja, AdventureItemType.Cebula,
			AdventureItemType.Burak, AdventureItemType.Aidem, AdventureItemType.Srubki, AdventureItemType.Haczyk };
		foreach (AdventureItemType item in items)
		{
			AdventureManager.Instance.AddItemUI(item);
			shell.Run("frames 120");
		}

		GameUI ui = AdventureManager.Instance.GameUI;
		// Seven items are added, more than the bar shows, so its first shown item is the overflow:
		// with 5 visible slots, StartItem would be 7 - 5 = 2.
		Assert.Equal(items.Length - ui.ItemsCount, ui.StartItem);
	}

	[Fact]
	public void AFadeOutEndsWithFinishedAndTheEffectStopped()
	{
		Shell shell = Play.StartIn("Rynek", "Episode2");
		FadeEffect fade = AdventureManager.Instance.CurrentScene.FadeEffectScript;
		bool finished = false;
		fade.Finished += effect => finished = true;

		fade.FadeOut();
		// Thirty frames are not enough for the fade to finish, while ninety in all are; the
		// Finished handler above only flips the flag.
		shell.Run("frames 30");
		Assert.False(finished);
		shell.Run("frames 60");

		Assert.True(finished);
		Assert.False(fade.enabled);
	}

	[Fact]
	public void TheMapTakesTheHeroToAnAvailablePlace()
	{
		Shell shell = Play.StartIn("Rynek", "Episode2");
		AdventureManager manager = AdventureManager.Instance;
		// The map is made both available and visible and the farm is opened before the map button
		// is clicked; the prison button stays hidden, as it was not opened here.
		manager.IsMapAvailable = true;
		manager.IsMapVisible = true;
		manager.SetLocationAvailability(Location.Farma, true);

		shell.Run("click map");
		shell.Run("frames 60");
		string map = shell.Run("scene");
		Assert.Contains("btn_farma", map);
		Assert.DoesNotContain("btn_wiezienie", map);
		shell.Run("click btn_farma");
		shell.Run("frames 120");

		string farm = shell.Run("scene");
		Assert.Contains("scene Farma", farm);
		Assert.Contains("hero Kretes", farm);
		Assert.Contains("LucindaFarma: ItemNotSpawnedYet", shell.Run("items"));
	}

	[Fact]
	public void TheHintButtonMarksTheUsableItemsAndASecondPressEndsIt()
	{
		Shell shell = Play.StartIn("Rynek", "Episode2");

		shell.Run("click hint");
		shell.Run("frames 90");
		string hints = shell.Run("scene");
		// Thirteen markers are shown in this location, and hint mode takes the map button away
		// until the second press, after which the full button row is back.
		Assert.Contains("hint markers: 13", hints);
		Assert.DoesNotContain("map", hints);
		shell.Run("click hint");
		shell.Run("frames 90");

		string after = shell.Run("scene");
		Assert.DoesNotContain("hint markers", after);
		Assert.Contains("buttons: notebook task hint map", after);
	}

	[Fact]
	public void TheNotebookShowsTheTasksInProgressAndClosesAgain()
	{
		Shell shell = Play.StartIn("DnoJeziora", "Episode5");
		AdventureManager.Instance.Trigger(AdventureTrigger.Verb_E5_MagnesTask_Start);

		shell.Run("click notebook");
		Assert.Contains("notebook tasks: picture 3", shell.Run("scene"));
		shell.Run("click notebook");

		// The button row's notebook label is cut out first, so only text left by an open notebook
		// would fail the check.
		Assert.DoesNotContain("notebook", shell.Run("scene").Replace("buttons: notebook", ""));
	}

	[Fact]
	public void TheDebugConsolesSceneLoaderTakesTheGameToAnotherLocation()
	{
		Shell shell = Play.Start();
		// IsDeveloper is static and the tests share one process, so the finally block sets it back
		// even when an assertion fails.
		AdventureManager.IsDeveloper = true;
		try
		{
			shell.Run("load Rynek Episode2");
			shell.Run("key BackQuote");
			Assert.Contains("button Save 1 ( F2 )", shell.Run("gui"));

			// F5 saves slot 4 alone, and the console's log shows the newest message.
			shell.Run("key F5");
			Assert.True(PlayerPrefs.HasKey("slot4"));
			Assert.False(PlayerPrefs.HasKey("slot5"));
			shell.Run("gui console");
			shell.Run("key U");
			Assert.EndsWith("label ------- CARRIED ITEMS -------- 0", shell.Run("gui").TrimEnd());
			shell.Run("gui scenes");
			shell.Run("gui Farma");
			shell.Run("frames 60");
		}
		finally
		{
			AdventureManager.IsDeveloper = false;
		}

		Assert.Contains("scene Farma", shell.Run("scene"));
	}
}
