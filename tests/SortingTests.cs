using UnityEngine;
using Xunit;

// The sorting game, started from the program's start, with trash dropped into the carriages.
public class SortingTests : System.IDisposable
{
	// The game slows time down while its menu shows; the next test starts at normal speed.
	public void Dispose()
	{
		Time.timeScale = 1f;
	}

	private static Shell StartPlaying()
	{
		Shell shell = Play.StartIn("Sortownia", "Episode2");
		shell.Run("frames 200");
		// A touch closes the help and the menu slides in with its Start button.
		shell.Run("click MainMenu");
		shell.Run("frames 60");
		shell.Run("click Start");
		Assert.Equal(SortowniaScript.State.Play, SortowniaScript.Instance.GetGameState);
		// Only the dropped pieces fall, none from the tracks.
		TracksScript.Instance.StopTracks();
		return shell;
	}

	// A piece of trash of the kind falls into the carriage's sorting trigger.
	private static void Drop(CarriageTriggerScript.CarriageID kind, int carriage)
	{
		GameObject trash = new GameObject("trash");
		trash.AddComponent<BoxCollider>().size = new Vector3(2f, 2f, 1f);
		trash.AddComponent<Rigidbody>();
		trash.AddComponent<TrashScript>().trashId = (int)kind;
		trash.transform.position = GameObject.Find("swiat2D/carriages/" + carriage + "/trigger").transform.position;
		Host.Frame(Shell.FrameTime);
	}

	[Fact]
	public void TrashInItsCarriageLightsTheGoodLampAndWrongTrashCostsAChance()
	{
		StartPlaying();
		int chances = SortowniaScript.Instance.chancesNumber;

		Drop(CarriageTriggerScript.CarriageID.Glass, 1);
		Assert.True(GameObject.Find("swiat2D/carriages/1/lampTrue").renderer.enabled);
		Assert.Equal(chances, SortowniaScript.Instance.chancesNumber);

		Drop(CarriageTriggerScript.CarriageID.Paper, 2);
		Assert.True(GameObject.Find("swiat2D/carriages/2/lampFalse").renderer.enabled);
		Assert.Equal(chances - 1, SortowniaScript.Instance.chancesNumber);
		Assert.Null(GameObject.Find("trash"));
	}

	[Fact]
	public void FifteenSortedPiecesWinTheLevelAndStartPlaysTheNext()
	{
		Shell shell = StartPlaying();

		for (int i = 0; i < 15; i++)
		{
			Drop(CarriageTriggerScript.CarriageID.Iron, 2);
		}
		shell.Run("frames 10");
		Assert.Equal(1, AdventureManager.Instance.SortowniaLevel);

		shell.Run("click MainMenu");
		shell.Run("frames 30");
		shell.Run("click Start");
		Assert.Equal(SortowniaScript.State.Play, SortowniaScript.Instance.GetGameState);
		Assert.Equal(3, SortowniaScript.Instance.chancesNumber);
	}

	[Fact]
	public void TheTrainRollsTowardsThePointersSide()
	{
		Shell shell = StartPlaying();
		float start = CarriageScript.Instance.transform.position.x;

		shell.Run("point -30 0");
		float left = CarriageScript.Instance.transform.position.x;
		shell.Run("point 30 0");

		Assert.True(left < start);
		Assert.True(CarriageScript.Instance.transform.position.x > left);
	}
}
