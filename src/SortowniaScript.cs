/*
 * Runs a trash-sorting minigame scene. On start it finds its own instance, sets up sounds, menus
 * and chance markers, then shows a help panel; tapping the panel away slides in the main menu.
 * Pressing Start passes the carriage and track counts for the current level to CarriageScript and
 * TracksScript. The public IncreaseTrashCollectedNumber and DecreaseChancesNumber end the round
 * when the trash target is met or the chances run out. Showing the menu ramps Time.timeScale down
 * to 0 in real time, hiding it ramps the scale back to 1, and SceneUpdate drives both ramps.
 * Speech lines are drawn from refillable lists so that no line plays twice in a row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;
using UnityEngine;

public class SortowniaScript : BaseAdventureScene
{
	/// <summary>
	/// Values are indices into smallMenuButtons; index 0 is the toggle that shows or hides the main
	/// menu.
	/// </summary>
	private enum SmallMenuButtons
	{
		MainMenu
	}

	/// <summary>
	/// Values match the order of mainMenuButtons: element 0 is Exit and element 1 is Start, which
	/// is why mainMenuButtons[1] is deactivated once no level is left to play.
	/// </summary>
	private enum MainMenuButtons
	{
		Exit,
		Start
	}

	private enum ButtonTouchPhase
	{
		TouchDown,
		TouchUp
	}

	private enum HelpState
	{
		Hidden,
		Shown
	}

	private enum MainMenuState
	{
		Hidden,
		Shown
	}

	/// <summary>
	/// NotStarted goes to Play through StartGame. Play goes to End on reaching the trash target or
	/// losing all chances. End goes back to NotStarted through SwitchStateToNotStarded while a
	/// level remains. Quit is set by the exit button and nothing here leaves it.
	/// </summary>
	public enum State
	{
		NotStarted,
		Play,
		End,
		Quit
	}

	/// <summary>
	/// Values line up with the indices used into oneShotSounds (Click is 0, Help is 3, Menu is 5),
	/// so the clip array must follow this order.
	/// </summary>
	public enum OneShotSounds
	{
		Click,
		Floor,
		Glass,
		Help,
		Iron,
		Menu,
		Paper,
		Vanish
	}

	/// <summary>
	/// Set only once FindObjectOfType finds an instance; most setup and menu methods return early
	/// while it is false.
	/// </summary>
	private bool initialized;

	private SortowniaScript.State state;

	private SortowniaScript.HelpState helpState;

	public GameObject help;

	public Animation2D[] helpAnn;

	private Animate.SequenceKeyFrame helpSeqKeyFrame;

	/// <summary>
	/// Seconds before the help panel scales up; HideHelpCoroutine waits the same time before it
	/// starts listening for input.
	/// </summary>
	private float helpSeqOutDelayTime = 1f;

	private Ease helpSeqOutEase = Ease.EaseOutElastic;

	private float helpSeqOutDuration = 1.5f;

	private Ease helpSeqInEase;

	private float helpSeqInDuration = 0.5f;

	private SortowniaScript.MainMenuState mainMenuState;

	public ObserverCollider[] mainMenuButtons;

	public ObserverCollider[] smallMenuButtons;

	public Transform mainMenu;

	private Animate.SequenceKeyFrame mainMenuSeqKeyFrame;

	private Ease mainMenuSeqOutEase = Ease.EaseOutExpo;

	private float mainMenuSeqOutDuration = 1f;

	private Ease mainMenuSeqInEase = Ease.EaseInCirc;

	private float mainMenuSeqInDuration = 1f;

	/// <summary>
	/// Menu local positions: element 0 is where the menu rests while hidden (x = 30), element 1 is
	/// where it slides to when shown (x = 0). Only the x values are animated.
	/// </summary>
	private Vector3[] mainMenuLPos = new Vector3[]
	{
		new Vector3(30f,0f,0f),
		Vector3.zero
	};

	public Animation2D score;

	/// <summary>
	/// Total real seconds spent lighting up all chance markers; each marker gets an equal share.
	/// </summary>
	private float highlightChancesTime = 1f;

	public Animation2D[] chances;

	/// <summary>
	/// Remaining misses; StartGame resets it to chances.Length, and it is used as the index of the
	/// next marker to switch back.
	/// </summary>
	public int chancesNumber;

	/// <summary>
	/// Shared by both time-scale ramps; measured with realtimeSinceStartup so the ramp is not
	/// slowed by the scale it is changing.
	/// </summary>
	private float startTime;

	private float elapsedTime;

	private float durationTime = 1f;

	private float timeScaleValue;

	/// <summary>
	/// At most one ramp flag is true: showing the menu sets decrease and clears increase, and
	/// hiding does the reverse.
	/// </summary>
	private bool decreaseTimeScale;

	private bool increaseTimeScale;

	private int collectedTrashNumber;

	/// <summary>
	/// These per-level arrays have two entries, so only levels 0 and 1 are playable; level 2 means
	/// both are done.
	/// </summary>
	private readonly int[] trashToCollectPerLevel = new int[]
	{
		15,
		15
	};

	private readonly int[] nrOfCarriagesPerLevel = new int[]
	{
		3,
		5
	};

	private readonly int[] nrOfTracksPerLevel = new int[]
	{
		3,
		3
	};

	/// <summary>
	/// Loaded from AdventureManager.SortowniaLevel at startup and written back after each won
	/// round, so progress carries across visits.
	/// </summary>
	private int level;

	/// <summary>
	/// Becomes true on the first collected trash or the first miss; after that, pressing Start
	/// plays an extra line before the usual start line.
	/// </summary>
	private bool gamePlayedOnce;

	private int randomSndListIndex;

	/// <summary>
	/// Id of the most recently triggered speech event, kept so the start-button coroutine can stop
	/// it.
	/// </summary>
	private int sndEvent;

	/// <summary>
	/// All three sources take SoundSystem's volume in InitSounds.
	/// </summary>
	public AudioSource bkgAudioSource;

	public AudioSource tracksAudioSource;

	public AudioSource oneShotAudioSource;

	public AudioClip[] oneShotSounds;

	/// <summary>
	/// Static so the entry-line list and its last pick survive from one scene instance to the next.
	/// </summary>
	private static List<int> entrySndList;

	private static int lastEntrySnd;

	private List<int> startSndList;

	private int lastStartSnd;

	private List<int> successLevelSndList;

	private int lastSuccessLevelSnd;

	private List<int> failLevelSndList;

	private int lastFailLevelSnd;

	private static SortowniaScript instance = null;

	public static SortowniaScript Instance
	{
		get
		{
			return SortowniaScript.instance;
		}
	}

	/// <summary>
	/// Does nothing once initialized; otherwise looks up the scene's SortowniaScript and caches it
	/// in instance.
	/// </summary>
	private void InitializeThis()
	{
		if (this.initialized)
		{
			return;
		}
		SortowniaScript.instance = (UnityEngine.Object.FindObjectOfType(typeof(SortowniaScript)) as SortowniaScript);
		if (SortowniaScript.instance != null)
		{
			this.initialized = true;
		}
	}

	/// <summary>
	/// Left empty, so this base hook does nothing in this scene.
	/// </summary>
	public override void FootstepsDisplacement()
	{
	}

	/// <summary>
	/// InitializeThis must run first, because the sound, menu, help and chance setup calls return
	/// early until initialized is true. The menu startup values, including level, are set before
	/// DisplayHelp, whose hide path later opens the menu.
	/// </summary>
	public override void StartScene()
	{
		base.StartScene();
		this.InitializeThis();
		this.ChangeCameraFOV();
		this.InitSounds();
		this.sndEvent = SortowniaScript.PlayEntrySound();
		this.SetMainMenuStartupValues();
		this.InitMainMenuButtons();
		this.InitSmallMenuButtons();
		this.SetHelpStartupValues();
		this.SetChancesStartupValues();
		this.DisplayHelp();
		CursorUI.Instance.Cursor = CursorType.Item;
		CursorUI.Instance.Cursor = CursorType.Normal;
	}

	public SortowniaScript.State GetGameState
	{
		get
		{
			return this.state;
		}
	}

	/// <summary>
	/// Aspect 1.25 (a 5:4 screen) gets orthographic size 17, which shows more vertical world than
	/// the 16 used for all other aspects.
	/// </summary>
	private void ChangeCameraFOV()
	{
		if (Mathf.Approximately(Camera.main.aspect, 1.25f))
		{
			Camera.main.orthographicSize = 17f;
		}
		else
		{
			Camera.main.orthographicSize = 16f;
		}
	}

	/// <summary>
	/// Collapses the panel to zero scale so DisplayHelp can grow it from nothing.
	/// </summary>
	private void SetHelpStartupValues()
	{
		if (!this.initialized)
		{
			return;
		}
		if (this.state != SortowniaScript.State.NotStarted)
		{
			return;
		}
		this.help.transform.localScale = new Vector3(0f, 0f, 1f);
		this.help.SetActiveRecursively(false);
	}

	/// <summary>
	/// Runs at most once per NotStarted phase, since the helpState check blocks a repeat. The
	/// sequence waits 1 s, scales X and Y together to 1 over 1.5 s, then calls
	/// HelpSequenceFinished(Shown) to start the help animations. Hiding is handled by the coroutine
	/// started at the end.
	/// </summary>
	private void DisplayHelp()
	{
		if (!this.initialized)
		{
			return;
		}
		if (this.state != SortowniaScript.State.NotStarted)
		{
			return;
		}
		if (this.helpState != SortowniaScript.HelpState.Hidden)
		{
			return;
		}
		this.helpState = SortowniaScript.HelpState.Shown;
		this.help.SetActiveRecursively(true);
		for (int i = 0; i < this.helpAnn.Length; i++)
		{
			this.helpAnn[i].SetFrame(0);
		}
		object param = SortowniaScript.HelpState.Shown;
		this.helpSeqKeyFrame = new Animate.SequenceKeyFrame(0, new Animate.IAnimateKeyFrame[]
		{
			new Animate.DelayKeyframe(1, this.helpSeqOutDelayTime),
			new Animate.SimultaneousKeyFrame(2, new Animate.IAnimateKeyFrame[]
			{
				new Animate.ScaleToLocalX(3, this.help.transform, 1f, this.helpSeqOutDuration, this.helpSeqOutEase),
				new Animate.ScaleToLocalY(4, this.help.transform, 1f, this.helpSeqOutDuration, this.helpSeqOutEase)
			}),
			new Animate.InvokeDelagate(5, new AnimateInvokeHandler(this.HelpSequenceFinished), param)
		});
		Animate.Instance.StartKeyFrame(this.helpSeqKeyFrame);
		base.StartCoroutine(this.HideHelpCoroutine());
	}

	/// <summary>
	/// After the delay it polls every frame. The first mouse press or touch stops the help
	/// animations, hides helpAnn[3], shrinks the panel to 0 over 0.5 s and calls
	/// HelpSequenceFinished(Hidden). The loop ends without acting if helpState leaves Shown some
	/// other way.
	/// </summary>
	private IEnumerator HideHelpCoroutine()
	{
		yield return new WaitForSeconds(this.helpSeqOutDelayTime);
		this.oneShotAudioSource.PlayOneShot(this.oneShotSounds[3]);
		while (this.helpState == SortowniaScript.HelpState.Shown)
		{
			if (Input.GetMouseButton(0) || Input.touchCount > 0)
			{
				for (int i = 0; i < this.helpAnn.Length; i++)
				{
					this.helpAnn[i].Stop();
				}
				this.helpAnn[3].gameObject.SetActiveRecursively(false);
				object param = SortowniaScript.HelpState.Hidden;
				this.helpSeqKeyFrame = new Animate.SequenceKeyFrame(0, new Animate.IAnimateKeyFrame[]
				{
					new Animate.SimultaneousKeyFrame(1, new Animate.IAnimateKeyFrame[]
					{
						new Animate.ScaleToLocalX(2, this.help.transform, 0f, this.helpSeqInDuration, this.helpSeqInEase),
						new Animate.ScaleToLocalY(3, this.help.transform, 0f, this.helpSeqInDuration, this.helpSeqInEase)
					}),
					new Animate.InvokeDelagate(4, new AnimateInvokeHandler(this.HelpSequenceFinished), param)
				});
				Animate.Instance.StartKeyFrame(this.helpSeqKeyFrame);
				yield break;
			}
			yield return 0;
		}
	}

	/// <summary>
	/// Completion callback shared by both help sequences; the boxed HelpState parameter tells which
	/// one finished. Hidden also opens the main menu, which is how the game reaches the menu after
	/// help.
	/// </summary>
	private void HelpSequenceFinished(int id, object param)
	{
		switch ((SortowniaScript.HelpState)((int)param))
		{
		case SortowniaScript.HelpState.Hidden:
			this.help.SetActiveRecursively(false);
			this.helpState = SortowniaScript.HelpState.Hidden;
			this.DisplayMianMenu();
			break;
		case SortowniaScript.HelpState.Shown:
			for (int i = 0; i < this.helpAnn.Length; i++)
			{
				this.helpAnn[i].Play();
			}
			break;
		}
	}

	/// <summary>
	/// Parks the menu at its hidden position and reads the saved progress.
	/// </summary>
	private void SetMainMenuStartupValues()
	{
		if (!this.initialized)
		{
			return;
		}
		if (this.state != SortowniaScript.State.NotStarted)
		{
			return;
		}
		this.mainMenu.localPosition = this.mainMenuLPos[0];
		this.level = AdventureManager.Instance.SortowniaLevel;
	}

	/// <summary>
	/// Every main menu collider reports to the same two handlers, which find the pressed button by
	/// its index.
	/// </summary>
	private void InitMainMenuButtons()
	{
		for (int i = 0; i < this.mainMenuButtons.Length; i++)
		{
			this.mainMenuButtons[i].TouchDown += new ObserverColliderTouchEventHandler(this.MainMenuButton_TouchDown);
			this.mainMenuButtons[i].TouchUp += new ObserverColliderTouchEventHandler(this.MainMenuButton_TouchUp);
		}
	}

	/// <summary>
	/// The index of the matching collider is cast to MainMenuButtons, so array order defines what
	/// each button does.
	/// </summary>
	private void MainMenuButton_TouchDown(ObserverTouch touch)
	{
		for (int i = 0; i < this.mainMenuButtons.Length; i++)
		{
			if (touch.TouchCollider == this.mainMenuButtons[i])
			{
				this.MainMenuButton_Action(SortowniaScript.ButtonTouchPhase.TouchDown, (SortowniaScript.MainMenuButtons)i);
				break;
			}
		}
	}

	private void MainMenuButton_TouchUp(ObserverTouch touch)
	{
		for (int i = 0; i < this.mainMenuButtons.Length; i++)
		{
			if (touch.TouchCollider == this.mainMenuButtons[i])
			{
				this.MainMenuButton_Action(SortowniaScript.ButtonTouchPhase.TouchUp, (SortowniaScript.MainMenuButtons)i);
				break;
			}
		}
	}

	/// <summary>
	/// TouchDown shows pressed frame 1; TouchUp restores frame 0 and then acts. Exit is ignored
	/// once the state is Quit. Start is ignored in End (until SwitchStateToNotStarded runs) and
	/// when level &gt; 1. Start hides the menu, which ramps time back toward 1, before StartGame
	/// switches to Play.
	/// </summary>
	private void MainMenuButton_Action(SortowniaScript.ButtonTouchPhase phase, SortowniaScript.MainMenuButtons button)
	{
		Animation2D animation2D = this.mainMenuButtons[(int)button].gameObject.GetComponent(typeof(Animation2D)) as Animation2D;
		this.oneShotAudioSource.PlayOneShot(this.oneShotSounds[0]);
		switch (phase)
		{
		case SortowniaScript.ButtonTouchPhase.TouchDown:
			animation2D.SetFrame(1);
			break;
		case SortowniaScript.ButtonTouchPhase.TouchUp:
			animation2D.SetFrame(0);
			switch (button)
			{
			case SortowniaScript.MainMenuButtons.Exit:
				if (this.state == SortowniaScript.State.Quit)
				{
					return;
				}
				this.HideMainMenu();
				base.StartCoroutine(this.PlayExitButtonSoundCoroutine());
				return;
			case SortowniaScript.MainMenuButtons.Start:
				if (this.state == SortowniaScript.State.End)
				{
					return;
				}
				if (this.level > 1)
				{
					return;
				}
				this.HideMainMenu();
				this.StartGame();
				base.StartCoroutine(this.PlayStartButtonSoundCoroutine());
				return;
			default:
				return;
			}
		default:
			return;
		}
	}

	/// <summary>
	/// The Start button is deactivated when level &gt; 1, even if the menu is already shown. The
	/// menu slides to x = 0 while timeScale ramps from its current value to 0 over one real second;
	/// track audio pauses only during play.
	/// </summary>
	public void DisplayMianMenu()
	{
		if (!this.initialized)
		{
			return;
		}
		if (this.level > 1)
		{
			this.mainMenuButtons[1].gameObject.SetActiveRecursively(false);
		}
		if (this.mainMenuState != SortowniaScript.MainMenuState.Hidden)
		{
			return;
		}
		this.mainMenuState = SortowniaScript.MainMenuState.Shown;
		this.score.SetFrame(this.level);
		this.mainMenuSeqKeyFrame = new Animate.SequenceKeyFrame(-10, new Animate.IAnimateKeyFrame[]
		{
			new Animate.NPMoveToLocalX(-11, this.mainMenu, this.mainMenuLPos[1].x, this.mainMenuSeqOutDuration, this.mainMenuSeqOutEase),
			new Animate.InvokeDelagate(-12, new AnimateInvokeHandler(this.MainMenuDisplayed), null)
		});
		Animate.Instance.StartKeyFrame(this.mainMenuSeqKeyFrame);
		this.increaseTimeScale = false;
		this.timeScaleValue = Time.timeScale;
		this.startTime = Time.realtimeSinceStartup;
		this.decreaseTimeScale = true;
		this.oneShotAudioSource.PlayOneShot(this.oneShotSounds[5]);
		if (this.state == SortowniaScript.State.Play)
		{
			this.tracksAudioSource.Pause();
		}
	}

	/// <summary>
	/// Called when the slide-in completes; tracks are stopped unless a round is in Play.
	/// </summary>
	private void MainMenuDisplayed(int id, object param)
	{
		if (this.state != SortowniaScript.State.Play)
		{
			TracksScript.Instance.StopTracks();
		}
	}

	/// <summary>
	/// Mirror of DisplayMianMenu without a completion callback. The menu slides back to x = 30 over
	/// 1 s while timeScale ramps from its current value up to 1; track audio resumes only in Play.
	/// </summary>
	private void HideMainMenu()
	{
		if (!this.initialized)
		{
			return;
		}
		if (this.mainMenuState != SortowniaScript.MainMenuState.Shown)
		{
			return;
		}
		this.mainMenuState = SortowniaScript.MainMenuState.Hidden;
		this.mainMenuSeqKeyFrame = new Animate.SequenceKeyFrame(-10, new Animate.IAnimateKeyFrame[]
		{
			new Animate.NPMoveToLocalX(-11, this.mainMenu, this.mainMenuLPos[0].x, this.mainMenuSeqInDuration, this.mainMenuSeqInEase)
		});
		Animate.Instance.StartKeyFrame(this.mainMenuSeqKeyFrame);
		// Capturing the current scale lets a reversal mid-ramp continue smoothly; for example,
		// hiding at timeScale 0.4 ramps from 0.4 to 1.
		this.decreaseTimeScale = false;
		this.timeScaleValue = Time.timeScale;
		this.startTime = Time.realtimeSinceStartup;
		this.increaseTimeScale = true;
		this.oneShotAudioSource.PlayOneShot(this.oneShotSounds[5]);
		if (this.state == SortowniaScript.State.Play)
		{
			this.tracksAudioSource.Play();
		}
	}

	private void InitSmallMenuButtons()
	{
		for (int i = 0; i < this.smallMenuButtons.Length; i++)
		{
			this.smallMenuButtons[i].TouchDown += new ObserverColliderTouchEventHandler(this.SmallMenuButton_TouchDown);
			this.smallMenuButtons[i].TouchUp += new ObserverColliderTouchEventHandler(this.SmallMenuButton_TouchUp);
		}
	}

	private void SmallMenuButton_TouchDown(ObserverTouch touch)
	{
		for (int i = 0; i < this.smallMenuButtons.Length; i++)
		{
			if (touch.TouchCollider == this.smallMenuButtons[i])
			{
				this.SmallMenuButton_Action(SortowniaScript.ButtonTouchPhase.TouchDown, (SortowniaScript.SmallMenuButtons)i);
				break;
			}
		}
	}

	private void SmallMenuButton_TouchUp(ObserverTouch touch)
	{
		for (int i = 0; i < this.smallMenuButtons.Length; i++)
		{
			if (touch.TouchCollider == this.smallMenuButtons[i])
			{
				this.SmallMenuButton_Action(SortowniaScript.ButtonTouchPhase.TouchUp, (SortowniaScript.SmallMenuButtons)i);
				break;
			}
		}
	}

	/// <summary>
	/// Input is ignored while help is shown. TouchUp toggles the main menu based on its current
	/// state. In Quit no frame changes or toggles happen, though the click sound still plays.
	/// </summary>
	private void SmallMenuButton_Action(SortowniaScript.ButtonTouchPhase phase, SortowniaScript.SmallMenuButtons button)
	{
		if (this.helpState == SortowniaScript.HelpState.Shown)
		{
			return;
		}
		Animation2D animation2D = this.smallMenuButtons[(int)button].gameObject.GetComponent(typeof(Animation2D)) as Animation2D;
		this.oneShotAudioSource.PlayOneShot(this.oneShotSounds[0]);
		switch (phase)
		{
		case SortowniaScript.ButtonTouchPhase.TouchDown:
			if (this.state == SortowniaScript.State.Quit)
			{
				return;
			}
			animation2D.SetFrame(1);
			return;
		case SortowniaScript.ButtonTouchPhase.TouchUp:
			if (this.state == SortowniaScript.State.Quit)
			{
				return;
			}
			animation2D.SetFrame(0);
			if (this.mainMenuState == SortowniaScript.MainMenuState.Hidden)
			{
				this.DisplayMianMenu();
				return;
			}
			if (this.mainMenuState != SortowniaScript.MainMenuState.Shown)
			{
				return;
			}
			this.HideMainMenu();
			return;
		default:
			return;
		}
	}

	/// <summary>
	/// Markers start invisible and on frame 1, the frame HighlightChances looks for.
	/// </summary>
	private void SetChancesStartupValues()
	{
		if (!this.initialized)
		{
			return;
		}
		if (this.state != SortowniaScript.State.NotStarted)
		{
			return;
		}
		for (int i = 0; i < this.chances.Length; i++)
		{
			this.chances[i].renderer.enabled = false;
			this.chances[i].SetFrame(1);
		}
	}

	/// <summary>
	/// StartGame starts this before it sets the state to Play. StartCoroutine runs the code up to
	/// the first yield at once, so the check still sees NotStarted. Each marker is shown; if it is
	/// on frame 1 it switches to frame 0 and holds for highlightChancesTime / chances.Length real
	/// seconds, about 0.33 s each with 3 markers.
	/// </summary>
	private IEnumerator HighlightChances()
	{
		if (this.state != SortowniaScript.State.NotStarted)
		{
			yield break;
		}
		float highlightStartTime = 0f;
		float highlightElapsedTime = 0f;
		for (int i = 0; i < this.chances.Length; i++)
		{
			this.chances[i].renderer.enabled = true;
			if (this.chances[i].CurrentFrame == 1)
			{
				this.chances[i].SetFrame(0);
				highlightStartTime = Time.realtimeSinceStartup;
				while (highlightElapsedTime <= this.highlightChancesTime / (float)this.chances.Length)
				{
					highlightElapsedTime = Time.realtimeSinceStartup - highlightStartTime;
					yield return 0;
				}
			}
			highlightElapsedTime = 0f;
		}
		yield break;
	}

	/// <summary>
	/// Counts only in Play. chancesNumber is decremented before indexing, so with 3 markers the
	/// first miss sets chances[2] back to frame 1, and the third miss reaches 0 and ends the round
	/// as a failure.
	/// </summary>
	public void DecreaseChancesNumber()
	{
		if (this.state != SortowniaScript.State.Play)
		{
			return;
		}
		this.chancesNumber--;
		if (!this.gamePlayedOnce)
		{
			this.gamePlayedOnce = true;
		}
		this.chances[this.chancesNumber].SetFrame(1);
		if (this.chancesNumber == 0)
		{
			this.state = SortowniaScript.State.End;
			base.StartCoroutine(this.PlayEndLevelSoundCoroutine(false));
			CarriageScript.Instance.StopCarriages();
			TracksScript.Instance.DissipateLeftTrash();
		}
	}

	/// <summary>
	/// Resets the counters and configures carriages and tracks from the per-level arrays; level
	/// must be 0 or 1 here, which the Start button guard ensures.
	/// </summary>
	private void StartGame()
	{
		if (!this.initialized)
		{
			return;
		}
		if (this.state != SortowniaScript.State.NotStarted)
		{
			return;
		}
		this.collectedTrashNumber = 0;
		this.chancesNumber = this.chances.Length;
		CarriageScript.Instance.SetCarriages(this.nrOfCarriagesPerLevel[this.level]);
		TracksScript.Instance.SetTracks(this.nrOfTracksPerLevel[this.level]);
		base.StartCoroutine(this.HighlightChances());
		this.state = SortowniaScript.State.Play;
	}

	/// <summary>
	/// On reaching trashToCollectPerLevel[level] (15), the round ends as a success and level
	/// advances and is saved. For example, after winning level 1 it becomes 2, and the Start button
	/// is hidden the next time the menu shows.
	/// </summary>
	public void IncreaseTrashCollectedNumber()
	{
		if (this.state != SortowniaScript.State.Play)
		{
			return;
		}
		this.collectedTrashNumber++;
		if (!this.gamePlayedOnce)
		{
			this.gamePlayedOnce = true;
		}
		if (this.collectedTrashNumber == this.trashToCollectPerLevel[this.level])
		{
			this.state = SortowniaScript.State.End;
			base.StartCoroutine(this.PlayEndLevelSoundCoroutine(true));
			this.level++;
			AdventureManager.Instance.SortowniaLevel = this.level;
			CarriageScript.Instance.StopCarriages();
			TracksScript.Instance.DissipateLeftTrash();
		}
	}

	/// <summary>
	/// Lets another round begin after End, but only while an unplayed level remains.
	/// </summary>
	public void SwitchStateToNotStarded()
	{
		if (this.state != SortowniaScript.State.End)
		{
			return;
		}
		if (this.level > 1)
		{
			return;
		}
		this.state = SortowniaScript.State.NotStarted;
	}

	/// <summary>
	/// Lerp clamps t to 1, so the final call (elapsed &gt; 1 s) lands exactly on 0. Starting from
	/// timeScale 1, the scale is 0.5 half a real second in.
	/// </summary>
	private void DecreaseTimeScale()
	{
		if (!this.decreaseTimeScale)
		{
			return;
		}
		this.elapsedTime = Time.realtimeSinceStartup - this.startTime;
		if (this.elapsedTime > this.durationTime)
		{
			this.decreaseTimeScale = false;
		}
		Time.timeScale = Mathf.Lerp(this.timeScaleValue, 0f, this.elapsedTime / this.durationTime);
	}

	/// <summary>
	/// Same ramp toward 1; SceneUpdate calls it every frame alongside DecreaseTimeScale, which is
	/// idle whenever this one runs.
	/// </summary>
	private void IncreaseTimeScale()
	{
		if (!this.increaseTimeScale)
		{
			return;
		}
		this.elapsedTime = Time.realtimeSinceStartup - this.startTime;
		if (this.elapsedTime > this.durationTime)
		{
			this.increaseTimeScale = false;
		}
		Time.timeScale = Mathf.Lerp(this.timeScaleValue, 1f, this.elapsedTime / this.durationTime);
	}

	/// <summary>
	/// Applies the sound system's volume to all three audio sources.
	/// </summary>
	private void InitSounds()
	{
		if (!this.initialized)
		{
			return;
		}
		SoundSystem.Instance.Initialize();
		AudioSource backgroundSource = this.bkgAudioSource;
		float volume = SoundSystem.Instance.Volume;
		this.tracksAudioSource.volume = (this.oneShotAudioSource.volume = volume);
		backgroundSource.volume = volume;
	}

	/// <summary>
	/// Refills the entry list with the whole id range when it is empty. It then picks a random
	/// index, rerolls while the pick equals the last played line, and removes the pick. Each line
	/// therefore plays once per cycle, and the first pick after a refill cannot repeat the previous
	/// line. Returns the played id.
	/// </summary>
	private static int PlayEntrySound()
	{
		if (SortowniaScript.entrySndList == null)
		{
			SortowniaScript.entrySndList = new List<int>();
		}
		if (SortowniaScript.entrySndList.Count == 0)
		{
			for (int i = SoundSystemEvents.SortowniaSpeech.Sortownia.na_sr001; i <= SoundSystemEvents.SortowniaSpeech.Sortownia.kr_sr003; i++)
			{
				SortowniaScript.entrySndList.Add(i);
			}
		}
		int index;
		do
		{
			index = UnityEngine.Random.Range(0, SortowniaScript.entrySndList.Count);
		}
		while (SortowniaScript.entrySndList[index] == SortowniaScript.lastEntrySnd);
		SoundSystem.Instance.PlayEventOnce(SortowniaScript.entrySndList[index]);
		SortowniaScript.lastEntrySnd = SortowniaScript.entrySndList[index];
		SortowniaScript.entrySndList.RemoveAt(index);
		return SortowniaScript.lastEntrySnd;
	}

	/// <summary>
	/// Uses the same list scheme as PlayEntrySound for the start lines, but is skipped entirely
	/// while any sound is playing.
	/// </summary>
	private void PlayStartSound()
	{
		if (SoundSystem.Instance.AnyIsPlaying)
		{
			return;
		}
		if (this.startSndList == null)
		{
			this.startSndList = new List<int>();
		}
		if (this.startSndList.Count == 0)
		{
			for (int i = SoundSystemEvents.SortowniaSpeech.Sortownia.kr_sr041; i <= SoundSystemEvents.SortowniaSpeech.Sortownia.kr_sr043; i++)
			{
				this.startSndList.Add(i);
			}
		}
		do
		{
			this.randomSndListIndex = UnityEngine.Random.Range(0, this.startSndList.Count);
		}
		while (this.startSndList[this.randomSndListIndex] == this.lastStartSnd);
		this.sndEvent = this.startSndList[this.randomSndListIndex];
		this.startSndList.RemoveAt(this.randomSndListIndex);
		SoundSystem.Instance.PlayEventOnce(this.sndEvent);
		this.lastStartSnd = this.sndEvent;
	}

	/// <summary>
	/// On replays, interrupts the current line and plays a separate one, waiting out its length in
	/// scaled time, before trying the start line.
	/// </summary>
	private IEnumerator PlayStartButtonSoundCoroutine()
	{
		if (this.gamePlayedOnce)
		{
			SoundSystem.Instance.StopEvent(this.sndEvent, true);
			this.sndEvent = SoundSystemEvents.SortowniaSpeech.Sortownia.kr_sr053;
			SoundSystem.Instance.PlayEventOnce(this.sndEvent);
			yield return new WaitForSeconds(SoundSystem.Instance.FindEvent(this.sndEvent).Length);
		}
		this.PlayStartSound();
		yield break;
	}

	/// <summary>
	/// Switches to Quit first so the menu buttons and the gameplay counters stop reacting, then
	/// halts the scene. If nothing is playing, it plays a farewell line and waits for it. It
	/// restores timeScale to 1 before leaving so the next location is not left slowed.
	/// </summary>
	private IEnumerator PlayExitButtonSoundCoroutine()
	{
		this.state = SortowniaScript.State.Quit;
		CarriageScript.Instance.StopCarriages();
		TracksScript.Instance.StopTracks();
		TracksScript.Instance.DissipateLeftTrash();
		if (!SoundSystem.Instance.AnyIsPlaying)
		{
			this.sndEvent = SoundSystemEvents.SortowniaSpeech.Sortownia.kr_sr054;
			SoundSystem.Instance.PlayEventOnce(this.sndEvent);
			yield return new WaitForSeconds(SoundSystem.Instance.FindEvent(this.sndEvent).Length);
		}
		Time.timeScale = 1f;
		ManagerScript.SetLocation(Location.Wysypisko);
		yield break;
	}

	/// <summary>
	/// The outer loop runs at most once and only acts when nothing is playing. The line's length is
	/// measured in real time so the wait still ends if timeScale has been lowered; a success or
	/// fail line follows.
	/// </summary>
	private IEnumerator PlayEndLevelSoundCoroutine(bool success)
	{
		while (!SoundSystem.Instance.AnyIsPlaying)
		{
			this.sndEvent = SoundSystemEvents.SortowniaSpeech.Sortownia.kr_sr044;
			SoundSystem.Instance.PlayEventOnce(this.sndEvent);
			float endLevelStartSndTime = 0f;
			float endLevelElapsedSndTime = 0f;
			float endLevelSndLength = SoundSystem.Instance.FindEvent(this.sndEvent).Length;
			endLevelStartSndTime = Time.realtimeSinceStartup;
			while (endLevelElapsedSndTime <= endLevelSndLength)
			{
				endLevelElapsedSndTime = Time.realtimeSinceStartup - endLevelStartSndTime;
				yield return 0;
			}
			if (!success)
			{
				this.PlayFailLevelSound();
			}
			else if (success)
			{
				this.PlaySuccessLevelSound();
			}
			yield break;
		}
		yield break;
	}

	/// <summary>
	/// Same list scheme as PlayEntrySound, for the success lines.
	/// </summary>
	private void PlaySuccessLevelSound()
	{
		if (this.successLevelSndList == null)
		{
			this.successLevelSndList = new List<int>();
		}
		if (this.successLevelSndList.Count == 0)
		{
			for (int i = SoundSystemEvents.SortowniaSpeech.Sortownia.kr_sr048; i <= SoundSystemEvents.SortowniaSpeech.Sortownia.kr_sr050; i++)
			{
				this.successLevelSndList.Add(i);
			}
		}
		do
		{
			this.randomSndListIndex = UnityEngine.Random.Range(0, this.successLevelSndList.Count);
		}
		while (this.successLevelSndList[this.randomSndListIndex] == this.lastSuccessLevelSnd);
		this.sndEvent = this.successLevelSndList[this.randomSndListIndex];
		this.successLevelSndList.RemoveAt(this.randomSndListIndex);
		SoundSystem.Instance.PlayEventOnce(this.sndEvent);
		this.lastSuccessLevelSnd = this.sndEvent;
	}

	/// <summary>
	/// Same list scheme as PlayEntrySound, for the fail lines.
	/// </summary>
	private void PlayFailLevelSound()
	{
		if (this.failLevelSndList == null)
		{
			this.failLevelSndList = new List<int>();
		}
		if (this.failLevelSndList.Count == 0)
		{
			for (int i = SoundSystemEvents.SortowniaSpeech.Sortownia.kr_sr046; i <= SoundSystemEvents.SortowniaSpeech.Sortownia.kr_sr047; i++)
			{
				this.failLevelSndList.Add(i);
			}
		}
		do
		{
			this.randomSndListIndex = UnityEngine.Random.Range(0, this.failLevelSndList.Count);
		}
		while (this.failLevelSndList[this.randomSndListIndex] == this.lastFailLevelSnd);
		this.sndEvent = this.failLevelSndList[this.randomSndListIndex];
		this.failLevelSndList.RemoveAt(this.randomSndListIndex);
		SoundSystem.Instance.PlayEventOnce(this.sndEvent);
		this.lastFailLevelSnd = this.sndEvent;
	}

	/// <summary>
	/// Developer shortcut that works from level 0 only: marks level 0 as won and ends the round
	/// without playing it.
	/// </summary>
	private void Cheat10()
	{
		if (this.level > 0)
		{
			return;
		}
		this.level = 1;
		AdventureManager.Instance.SortowniaLevel = 1;
		this.state = SortowniaScript.State.End;
		this.gamePlayedOnce = true;
		this.score.SetFrame(this.level);
		CarriageScript.Instance.StopCarriages();
		TracksScript.Instance.DissipateLeftTrash();
	}

	/// <summary>
	/// Works from level 0 or 1: marks both levels won, ends the round and hides the Start button.
	/// </summary>
	private void Cheat20()
	{
		if (this.level > 1)
		{
			return;
		}
		this.level = 2;
		AdventureManager.Instance.SortowniaLevel = 2;
		this.state = SortowniaScript.State.End;
		this.gamePlayedOnce = true;
		this.score.SetFrame(this.level);
		this.mainMenuButtons[1].gameObject.SetActiveRecursively(false);
		CarriageScript.Instance.StopCarriages();
		TracksScript.Instance.DissipateLeftTrash();
	}

	/// <summary>
	/// Adds the two shortcut buttons to the developer GUI row.
	/// </summary>
	public override void OnCheatsGUI()
	{
		base.OnCheatsGUI();
		GUILayout.BeginHorizontal(new GUILayoutOption[0]);
		GUILayout.Label("Current: " + ManagerScript.CurrentEpisode, new GUILayoutOption[0]);
		if (GUILayout.Button("10 dogeiros", new GUILayoutOption[0]))
		{
			this.Cheat10();
		}
		if (GUILayout.Button("20 dogeiros", new GUILayoutOption[0]))
		{
			this.Cheat20();
		}
		GUILayout.EndHorizontal();
	}

	/// <summary>
	/// GetKey fires every frame while a key is held; the level checks make the repeats do nothing.
	/// </summary>
	private void Cheats()
	{
		if (Input.GetKey(KeyCode.Alpha1))
		{
			this.Cheat10();
		}
		if (Input.GetKey(KeyCode.Alpha2))
		{
			this.Cheat20();
		}
	}

	/// <summary>
	/// Runs each frame; only one time-scale ramp is active at a time, and cheat keys are read only
	/// for developers.
	/// </summary>
	public override void SceneUpdate()
	{
		this.DecreaseTimeScale();
		this.IncreaseTimeScale();
		if (AdventureManager.IsDeveloper)
		{
			this.Cheats();
		}
	}
}
