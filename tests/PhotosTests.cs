/*
 * Opens the photos page and searches details with the lens through FindDetails, then checks what
 * AdventureManager records: found details, enabled triggers and task states. The results also show
 * in the scene dump and, in hint mode, in the log of a hint click. Details are reached by their
 * index on a ring around the lens's middle, so a test names only photo and detail numbers.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

// The photos page, opened as a location from the program's start, with the lens dragged onto
// the open photo's details (they lie on a ring around the lens) and back to the middle.
public class PhotosTests
{
	/// <summary>
	/// Opens the photo and waits 40 frames, then for each detail drags the lens out to it and back
	/// to the middle at (15, 0).
	/// </summary>
	private static void FindDetails(Shell shell, int photo, params int[] details)
	{
		shell.Run("click photo" + photo);
		shell.Run("frames 40");
		foreach (int j in details)
		{
			// The six detail indices lie 60 degrees apart on a ring of radius 10; detail 1 gives
			// the angle π/3, so the lens goes to about (20, 8.66). InvariantCulture keeps a
			// decimal point in the command.
			float angle = j * Mathf.PI / 3F;
			shell.Run(string.Format(CultureInfo.InvariantCulture, "drag lens {0} {1}", 15F + 10F * Mathf.Cos(angle), 10F * Mathf.Sin(angle)));
			shell.Run("drag lens 15 0");
		}
	}

	[Fact]
	public void TheLensHeldOnADetailFindsItAndTicksItsCheckBox()
	{
		Shell shell = Play.StartIn("Lupa", "Episode5");

		FindDetails(shell, 2, 0);

		Assert.True(AdventureManager.Instance.CheckLupaDetail(2, 0));
		Assert.False(AdventureManager.Instance.CheckLupaDetail(2, 1));
		Assert.Contains("photo 2 open, details found: 0\n", shell.Run("scene"));
	}

	[Fact]
	public void XaviersTaskStartsWhenHisDetailsOnTwoPhotosAreAllFound()
	{
		Shell shell = Play.StartIn("Lupa", "Episode5");

		FindDetails(shell, 1, 0, 1);
		FindDetails(shell, 3, 0);
		// Details 0 and 1 of photo 1 and detail 0 of photo 3 are not yet enough, and the trigger
		// stays off until detail 1 of photo 3 is found.
		Assert.False(AdventureManager.Instance.TriggerEnabled(AdventureTrigger.Verb_E6_XavierTask_Start));

		FindDetails(shell, 3, 1);
		Assert.True(AdventureManager.Instance.TriggerEnabled(AdventureTrigger.Verb_E6_XavierTask_Start));
		Assert.Equal(AdventureState.TaskInProgress, AdventureManager.Instance.FindItem(AdventureItemType.E6_XavierTask).CurrentState);
	}

	[Fact]
	public void InEpisodeThreeOnlyTheFirstPhotoIsThereAndAllItsDetailsStartTheTalk()
	{
		Shell shell = Play.StartIn("Lupa", "Episode3");
		// In Episode3 the scene dump has no photo1.
		Assert.DoesNotContain("photo1", shell.Run("scene"));

		FindDetails(shell, 0, 0, 1, 2, 3, 4);
		// Five of the first photo's six details leave the talk trigger off.
		Assert.False(AdventureManager.Instance.TriggerEnabled(AdventureTrigger.Verb_ROAlfredoFernandoTalk4));

		FindDetails(shell, 0, 5);
		Assert.True(AdventureManager.Instance.TriggerEnabled(AdventureTrigger.Verb_ROAlfredoFernandoTalk4));
	}

	[Fact]
	public void HintModeShowsTheHintOfXaviersTaskOnceItIsInProgress()
	{
		// Hint text is loaded from the HintResources folder, and the variable is cleared in
		// finally so that no later test reads from it.
		Environment.SetEnvironmentVariable("UNITY_RESOURCES", Path.Combine(AppContext.BaseDirectory, "HintResources"));
		string log;
		try
		{
			Shell shell = Play.StartIn("Lupa", "Episode5");
			FindDetails(shell, 1, 0, 1);
			FindDetails(shell, 3, 0, 1);
			log = Play.Log(shell, "click hint");
		}
		finally
		{
			Environment.SetEnvironmentVariable("UNITY_RESOURCES", null);
		}

		Assert.Contains("[Subtitles] Ask Xavier about the photos.", log);
	}
}
