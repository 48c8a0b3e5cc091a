/*
 * Drives single locations through AdventureManager triggers, item scripts and shell commands, then
 * checks item states, the shell's scene dump or the log that a command produces. Save tests write
 * a slot, change state further and load the slot, expecting the state from the moment of saving.
 * Scripted puzzles are driven by calls such as SwitchZawor or by click commands followed by
 * frames, so that animations and scripts finish before anything is asserted.
 */
using UnityEngine;
using Xunit;

// Characters and puzzle scripts of the locations, through their verbs, triggers and saves.
public class LocationTests
{
	/// <summary>
	/// Looks the item up by type on each call and returns its current state, so FindItem must find
	/// the item in the loaded location.
	/// </summary>
	private static AdventureState State(AdventureItemType item)
	{
		return AdventureManager.Instance.FindItem(item).CurrentState;
	}

	[Fact]
	public void TheGuardTalksOnAndKeepsHisStateThroughASave()
	{
		Shell shell = Play.StartIn("PrzedSiedzibaBurmistrza", "Episode2");
		Assert.Equal(AdventureState.NPCSpawned, State(AdventureItemType.Straznik1PSB));

		// The talk leaves Straznik1PSB at NPCStraznik1Talk1Finished, which slot 3 stores; the next
		// trigger moves it on to NPCTalk2Finished, and loading slot 3 has to bring back the
		// earlier state.
		AdventureManager.Instance.Trigger(AdventureTrigger.Verb_StraznikTalk1);
		shell.Run("save 3");
		AdventureManager.Instance.Trigger(AdventureTrigger.Verb_E2_Okienko_3Task_Start);
		Assert.Equal(AdventureState.NPCTalk2Finished, State(AdventureItemType.Straznik1PSB));
		shell.Run("loadgame 3");

		Assert.Equal(AdventureState.NPCStraznik1Talk1Finished, State(AdventureItemType.Straznik1PSB));
		Assert.Contains("hero Kretes", shell.Run("scene"));
	}

	[Fact]
	public void AlfredoRemembersTheSortingVisitThroughASave()
	{
		Shell shell = Play.StartIn("Wysypisko", "Episode2");
		AlfredoWy alfredo = (AlfredoWy)AdventureManager.Instance.FindItem(AdventureItemType.AlfredoWy);
		// The state is set directly rather than by playing the talks, so that BylemWSortowni and
		// the save and load round trip start from NPCTalk6Finished.
		alfredo.CurrentState = AdventureState.NPCTalk6Finished;
		alfredo.BylemWSortowni();
		shell.Run("save 1");
		shell.Run("loadgame 1");

		// The scene has no cutscenes, so the manager names the one asked for as not found.
		Assert.Contains("cutscene " + WysypiskoConsts.Cutscenes.alfredo_talk_8 + " not found", Play.Log(shell, "verb AlfredoWy Use"));
	}

	[Fact]
	public void TheSpawnedSirenAtTheDumpCanBeUsed()
	{
		Shell shell = Play.StartIn("Wysypisko", "Episode2");

		// The click reached the siren because the log asks for the KretesNoCanDo cutscene.
		Assert.Contains("cutscene " + GlobalCutscenes.KretesNoCanDo + " not found", Play.Log(shell, "click syrena"));
	}

	[Fact]
	public void LucindaIsDoneWhenTheNextEpisodeStarts()
	{
		Play.StartIn("Wysypisko", "Episode2");
		// After the kit task is done Lucinda is still NPCSpawned; only the StartEpisode3 trigger
		// moves her to NPCFinished.
		AdventureManager.Instance.Trigger(AdventureTrigger.Verb_E2_FormularzKitTask_Done);
		Assert.Equal(AdventureState.NPCSpawned, State(AdventureItemType.LucindaWy));

		AdventureManager.Instance.Trigger(AdventureTrigger.StartEpisode3);

		Assert.Equal(AdventureState.NPCFinished, State(AdventureItemType.LucindaWy));
	}

	[Fact]
	public void TheSluiceFloatsTheMagnetInOnceTheLawnIsSownAndTheValveOpen()
	{
		Shell shell = Play.StartIn("DnoJeziora", "Episode5");
		AdventureManager.Instance.Trigger(AdventureTrigger.Verb_E5_MagnesTask_Start);
		DJSluzyScript sluice = Object.FindObjectOfType<DJSluzyScript>();
		// CanSwitchZawor stays false until DJTrawnik is used with DJWorekZNasionami, and
		// CanSwitchWajcha stays false until SwitchZawor has run, so these steps must come in this
		// order.
		Assert.False(sluice.CanSwitchZawor());

		shell.Run("verb DJTrawnik UseWith DJWorekZNasionami");
		Assert.True(sluice.CanSwitchZawor());
		Assert.False(sluice.CanSwitchWajcha());
		((DJZawor)AdventureManager.Instance.FindItem(AdventureItemType.DJZawor)).SwitchZawor();
		Assert.True(sluice.CanSwitchWajcha());
		((DJWajcha)AdventureManager.Instance.FindItem(AdventureItemType.DJWajcha)).SwitchWajcha();
		// One frame lets the scripts act on the lever before the magnet's state, ItemState2, is
		// read.
		Host.Frame(Shell.FrameTime);

		Assert.Equal(AdventureState.ItemState2, State(AdventureItemType.DJMagnes));
	}

	[Fact]
	public void TheSlidingPictureOpensTheSafeWhenSolved()
	{
		Shell shell = Play.StartIn("Sklepienie", "Episode3");
		// Twenty-seven clicks on cells named row_column, with 40 frames after each so that a slide
		// ends before the next click.
		string[] moves = "1_1 1_0 0_0 0_1 1_1 1_0 2_0 2_1 1_1 0_1 0_2 1_2 2_2 2_1 1_1 0_1 0_2 1_2 1_1 1_0 0_0 0_1 1_1 1_0 2_0 2_1 1_1".Split(' ');
		foreach (string cell in moves)
		{
			shell.Run("click " + cell);
			shell.Run("frames 40");
		}

		Assert.True(GameObject.Find("sejf").active);
		// Once the picture is solved the sejf object is active and the scene dump no longer lists
		// a tile 0_0.
		Assert.DoesNotContain("0_0", shell.Run("scene"));
	}

	[Fact]
	public void ATileWithNoEmptyCellBesideItDoesNotMove()
	{
		Shell shell = Play.StartIn("Sklepienie", "Episode3");
		Transform tile = GameObject.Find("/swiat2D/ukladanka/2_2").transform;
		Vector3 before = tile.localPosition;

		// Sixty frames give any slide time to run; the tile's position and the 0_0 tile in the
		// dump must both stay as they were.
		shell.Run("click 2_2");
		shell.Run("frames 60");

		Assert.Equal(before, tile.localPosition);
		Assert.Contains("0_0", shell.Run("scene"));
	}
}
