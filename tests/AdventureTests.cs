/*
 * Each test starts the program in a named location and episode through Play, then works it with
 * text commands on the returned Shell (verb, click, frames, scene, items) or with direct calls on
 * AdventureManager.Instance followed by Host.Frame. The checks read the shell's output. For a verb
 * this is the whole line, in the form item: old state -> new state. Otherwise it is a substring of
 * the scene and items listings.
 */
using UnityEngine;
using Xunit;

// Adventure items in a location started from the program's start: verbs, triggers, save and load.
public class AdventureTests
{
	[Fact]
	public void UsingALightSwitchTurnsItsLightOn()
	{
		Shell shell = Play.StartIn("RuchOporu", "Episode3");

		Assert.Equal("ROWlacznik3Pom: ItemSpawned -> RO_Swiatlo3PomOn", shell.Run("verb ROWlacznik3Pom Use"));
	}

	[Fact]
	public void TheNotebooksSaveAndLoadPagesBringTheSavedStatesBack()
	{
		Shell shell = Play.StartIn("RuchOporu", "Episode3");
		shell.Run("verb ROWlacznik3Pom Use");
		shell.Run("click notebook");
		shell.Run("click tab_save");
		shell.Run("click save2");
		Assert.Contains("save2: 2. RuchOporu", shell.Run("scene"));
		// The second Use turns the light off again after slot 2 was written with it on, so the
		// later load of slot 2 is what brings On back.
		shell.Run("verb ROWlacznik3Pom Use");
		Assert.Contains("ROWlacznik3Pom: RO_Swiatlo3PomOff", shell.Run("items"));
		shell.Run("click tab_load");

		shell.Run("click load1");
		Assert.Contains("ROWlacznik3Pom: RO_Swiatlo3PomOff", shell.Run("items"));
		shell.Run("click load2");
		shell.Run("frames 60");

		Assert.Contains("scene RuchOporu", shell.Run("scene"));
		Assert.Contains("ROWlacznik3Pom: RO_Swiatlo3PomOn", shell.Run("items"));
	}

	[Fact]
	public void AVerbTheStateHasNoHandlerForChangesNothing()
	{
		Shell shell = Play.StartIn("RuchOporu", "Episode2");

		Assert.Equal("ROWlacznik3Pom: ItemNotSpawnedYet -> ItemNotSpawnedYet", shell.Run("verb ROWlacznik3Pom Use"));
	}

	[Fact]
	public void ATriggerAnExitHandlerCancelsLeavesTheState()
	{
		Play.StartIn("WnetrzeWeza", "Episode4");

		AdventureManager.Instance.Trigger(AdventureTrigger.Verb_Macka_2_Take);
		Host.Frame(Shell.FrameTime);

		Assert.Equal(AdventureState.ItemTaken, AdventureManager.Instance.FindItem(AdventureItemType.Macka2).CurrentState);
		Assert.Equal(AdventureState.ItemSpawned, AdventureManager.Instance.FindItem(AdventureItemType.Macka5).CurrentState);
	}

	[Fact]
	public void ASlotNeverWrittenShowsEmptyAndDoesNotLoad()
	{
		Shell shell = Play.Start();
		shell.Run("click Continue");

		Assert.Contains("Save2/Message: " + AdventureManager.Instance.Messages.Messages[61], shell.Run("scene"));
		shell.Run("click Save2");
		Assert.Contains("scene MainMenu", shell.Run("scene"));
	}
}
