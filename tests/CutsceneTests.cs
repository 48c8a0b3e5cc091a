/*
 * The tests drive CutsceneManager with Step cutscenes, which log when they start and end and stop
 * after a set count of Update calls, and with the first location's intro started through Play.
 * NewManager gives each test an empty scene with a DragObserver and an initialised manager. Time
 * moves on through Host.Frame or the shell's frames and skip commands.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene for the process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CutsceneTests
{
	// A step that lasts a given number of frames and notes when it starts and ends.
	private class Step : Cutscene
	{
		private readonly string name;
		private readonly List<string> log;
		private int frames;

		public Step(string name, int frames, List<string> log, CutsceneFlags flags) : base(-1, flags)
		{
			this.name = name;
			this.frames = frames;
			this.log = log;
		}

		public override void Start()
		{
			base.Start();
			log.Add(name + " start");
		}

		public override bool Update()
		{
			// Each Update counts one frame down: with 2 frames the first call leaves 1 and keeps
			// playing, and the second ends it. Once stopped, the count is no longer touched, as &&
			// skips the decrement.
			if (IsPlaying && --frames <= 0)
			{
				IsPlaying = false;
			}
			return IsPlaying;
		}

		public override void OnFinished()
		{
			log.Add(name + " end");
		}
	}

	private static CutsceneManager NewManager()
	{
		Play.EmptyScene();
		new GameObject("Input").AddComponent<DragObserver>();
		return new GameObject("Cutscenes").AddComponent<CutsceneManager>().Initalize();
	}

	[Fact]
	public void GroupPlaysBlockingChildrenInOrderAndFinishes()
	{
		List<string> log = new List<string>();
		CutsceneManager manager = NewManager();
		manager.AddCutscenes(new[] { new RootCutscene(7,
			new Step("a", 2, log, CutsceneFlags.Blocker),
			new Step("b", 1, log, CutsceneFlags.Blocker)) });

		Assert.Equal(CutsceneStatus.Started, manager.PlayCutsceneOnce(7));
		// The cap of 10 frames makes a manager that never finishes fail the test instead of
		// hanging it; the steps themselves need only 2 and 1 of their Update calls.
		for (int i = 0; i < 10 && manager.IsPlaying; i++)
		{
			Host.Frame(0.02f);
		}

		Assert.False(manager.IsPlaying);
		Assert.Equal(new[] { "a start", "a end", "b start", "b end" }, log);
	}

	[Fact]
	public void FastForwardEndsTheStepsBeforeTheMarker()
	{
		List<string> log = new List<string>();
		CutsceneManager manager = NewManager();
		manager.AddCutscenes(new[] { new RootCutscene(8, CutsceneFlags.AllowFastForward,
			new Step("long", 1000, log, CutsceneFlags.Blocker),
			new Step("marker", 1000, log, CutsceneFlags.Blocker | CutsceneFlags.FastForwardMarker)) });
		manager.PlayCutsceneOnce(8);
		Host.Frame(0.02f);

		// Fast-forward is toggled while the 1000-frame step plays, so two frames, far short of its
		// count, are enough to end it and start the marker, which keeps the manager playing.
		manager.ToggleFastForward();
		Host.Frame(0.02f);
		Host.Frame(0.02f);

		Assert.Contains("long end", log);
		Assert.Contains("marker start", log);
		Assert.True(manager.IsPlaying);
	}

	// The first location's intro, started from the program's start.
	private static Shell StartCellar()
	{
		Shell shell = Play.StartIn("PiwnicaKretesa1", "Episode1");
		Assert.Contains("cutscene 14 playing", shell.Run("scene"));
		return shell;
	}

	[Fact]
	public void TheCellarIntroPlaysToItsEndAndStartsTheTutorial()
	{
		Shell shell = StartCellar();
		shell.Run("frames 120");
		Assert.Contains("cutscene 14 playing", shell.Run("scene"));

		shell.Run("frames 900");

		Assert.DoesNotContain("cutscene", shell.Run("scene"));
		Assert.Contains("TutorialPiwnica1: ItemState1", shell.Run("items"));
	}

	[Fact]
	public void SkipFastForwardsTheIntroMarkerByMarker()
	{
		Shell shell = StartCellar();

		for (int i = 0; i < 4; i++)
		{
			shell.Run("skip");
		}

		Assert.DoesNotContain("cutscene", shell.Run("scene"));
		Assert.Contains("TutorialPiwnica1: ItemState1", shell.Run("items"));
	}
}
