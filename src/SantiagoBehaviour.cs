/*
 * Animates and voices a farmer in a chair who cycles through Awake, FallingAsleep, Sleeps and
 * Waking. Update compares Time.time with the deadline in timer; once it passes, OnTimerEvent moves
 * to the next state. That state's setter blends animations, starts or stops speech, chair sound
 * and subtitles, and sets the next deadline. StartSantiagoBeh must run first: it looks up
 * SantiagoFarma and its animation, enters Awake and enables the component. Locking parks the timer
 * so the current state holds until it is unlocked.
 */
using System;
using UnityEngine;

/// <summary>
/// Obsługa śpiącego na fotelu SantiagoFarma.
/// </summary>
[AddComponentMenu("Adventure/SantiagoBehaviour")]
public class SantiagoBehaviour : MonoBehaviour
{
	private SantiagoFarma santiagoScript;
	private Animation santiagoAnimation;
	private AdventureManager managerScript;

	#region Zmienne

	/// <summary>
	/// Odliczanie każdego trybu.
	/// </summary>
	private float timer;

	private SantiagoState currentState;
	public SantiagoState CurrentState
	{
		get { return currentState; }
		set { SetCurrentState(value); }
	}

	private bool lockState;
	public bool LockState
	{
		get { return lockState; }
		set { SetLockState(value); }
	}

	/// <summary>
	/// Czy dźwięki są wyciszone?
	/// </summary>
	private bool mute;
	public bool Mute
	{
		get { return mute; }
		set
		{
			if (value == true)
			{
				SoundSystem.Instance.StopEvent( SoundSystemEvents.FarmaSpeech.Farma.santiago_spi );
				SoundSystem.Instance.StopEvent( SoundSystemEvents.FarmaSpeech.Farma.santiago_budzi_sie );
				SoundSystem.Instance.StopEvent( SoundSystemEvents.FarmaSpeech.Farma.snd_farma_fotel );
			}
			mute = value;
		}
	}

	/// <summary>
	/// Czy można zablokować faktyczny stan Santiago?
	/// </summary>
	public bool CanLock
	{
		// True only while unlocked and in one of the two resting states, Awake or Sleeps, and
		// never during a transition.
		get { return !lockState && (CurrentState == SantiagoState.Awake || CurrentState == SantiagoState.Sleeps); }
	}

	private SoundEventPlayer curSndPlayer = null;
	private SoundEvent curSndEvent = null;
	private int playingEventId;
	#endregion

	private void Awake()
	{
		// Starts disabled with the deadline at float.MaxValue, so nothing changes until
		// StartSantiagoBeh runs.
		currentState = SantiagoState.Unknown;
		enabled = false;
		timer = float.MaxValue;
		lockState = false;
	}

	private void InitSantiagoBeh( bool mute_state )
	{
		// Runs its lookups only once; later calls keep the current mute value and do not apply
		// mute_state.
		if( santiagoScript == null)
		{
			managerScript = AdventureManager.Instance;
			santiagoScript = managerScript.GetAdventureObject<SantiagoFarma>( AdventureItemType.Santiago );
			santiagoAnimation = santiagoScript.NPCAnimation;
			mute = mute_state;
		}
	}

	#region Ustawienie statusu Santiago
	private void SetLockState( bool enableLock )
	{
		if( enableLock == lockState )
			return;

		lockState = enableLock;

		if( lockState == true )	// włączenie blokady
		{
			timer = float.MaxValue;
		}
		else	// wyłączenie blokady
		{
			// Unlocking schedules the next change 5 to 8 seconds ahead; for example, Random.value
			// 0.5 gives 6.5 seconds.
			timer = Time.time + 5.0f + 3.0f * UnityEngine.Random.value;
		}
	}

	private void SetCurrentState( SantiagoState state )
	{
		// Setting the current state again does nothing, so no sound or animation restarts.
		if( state == CurrentState )
			return;

		switch( state )
		{
			case SantiagoState.Awake:
				// Releases a speech event still subscribed from an earlier state and hides its
				// subtitle before the talk animation fades out.
				if( curSndEvent != null )
					OnSndFinished(curSndEvent);
				santiagoAnimation.Blend( SantiagoAnimations.talk, 0 );
				timer = Time.time + 5.0f + 3.0f * UnityEngine.Random.value;
				break;
			case SantiagoState.FallingAsleep:
				santiagoAnimation.Blend( SantiagoAnimations.idle, 0 );	// przedwczesne zakończenie animacji
				santiagoAnimation.Blend( SantiagoAnimations.spi );
				santiagoAnimation.CrossFade( SantiagoAnimations.zasypia );
				if( mute == false )
				{
					if (curSndEvent != null)
						OnSndFinished(curSndEvent);
					// The event found here carries the SoundFinished handler that hides the
					// subtitle. PlayEventOnce does the playback, and the next change waits for
					// that clip's length.
					curSndEvent = SoundSystem.Instance.FindEvent(SoundSystemEvents.FarmaSpeech.Farma.santiago_spi); // subtitles
					curSndEvent.SoundFinished += OnSndFinished;
					curSndPlayer = SoundSystem.Instance.PlayEventOnce( SoundSystemEvents.FarmaSpeech.Farma.santiago_spi );
					playingEventId = curSndPlayer.Clips.CurrentEventId;
					SubtitlesManager.ShowSubtitle(playingEventId);
					timer = Time.time + curSndPlayer.LastClipLength;
				}
				else
				{
					if( curSndEvent != null )
						OnSndFinished(curSndEvent);
					// When muted, the state lasts a fixed 5 seconds instead of a clip's length.
					timer = Time.time + 5.0f;
				}
				santiagoAnimation.Blend( SantiagoAnimations.talk );	// najpierw bo podczas snu oczy mogą być otwarte
				break;
			case SantiagoState.Sleeps:
				if( curSndEvent != null )
					OnSndFinished(curSndEvent);
				// The chair sound started in Waking or StartSantiagoBeh stops while he sleeps.
				SoundSystem.Instance.StopEvent( SoundSystemEvents.FarmaSpeech.Farma.snd_farma_fotel );
				santiagoAnimation.Blend( SantiagoAnimations.talk, 0 );	// przedwczesne zakończenie animacji
				timer = Time.time + 5.0f + 3.0f * UnityEngine.Random.value;
				break;
			case SantiagoState.Waking:
				if( mute == false )
				{
					if (curSndEvent != null)
						OnSndFinished(curSndEvent);
					curSndEvent = SoundSystem.Instance.FindEvent(SoundSystemEvents.FarmaSpeech.Farma.santiago_budzi_sie); // subtitles
					curSndEvent.SoundFinished += OnSndFinished;
					curSndPlayer = SoundSystem.Instance.PlayEventOnce( SoundSystemEvents.FarmaSpeech.Farma.santiago_budzi_sie );
					playingEventId = curSndPlayer.Clips.CurrentEventId;
					SubtitlesManager.ShowSubtitle(playingEventId);
					// The chair sound plays alongside the waking speech only when not muted.
					SoundSystem.Instance.PlayEvent( SoundSystemEvents.FarmaSpeech.Farma.snd_farma_fotel );
					timer = Time.time + curSndPlayer.LastClipLength;
				}
				else
				{
					if( curSndEvent != null )
						OnSndFinished(curSndEvent);
					timer = Time.time + 5.0f;
				}
				santiagoAnimation.Blend( SantiagoAnimations.spi, 0 ); // przedwczesne zakończenie animacji
				santiagoAnimation.Blend( SantiagoAnimations.idle );	// najpierw bo podczas budzenia oczy mogą być otwarte
				santiagoAnimation.CrossFade( SantiagoAnimations.budzi_sie );
				santiagoAnimation.Blend( SantiagoAnimations.talk );
				break;
		}

		currentState = state;
	}

	private void OnSndFinished(SoundEvent source)
	{
		// Unsubscribing first stops the handler from being added again and again to the same
		// event. Clearing the fields lets later states see that no speech is active.
		source.SoundFinished -= OnSndFinished;
		SubtitlesManager.HideSubtitle(playingEventId);
		curSndEvent = null;
		curSndPlayer = null;
		playingEventId = -1;
	}

	#endregion

	/// <summary>
	/// Uruchom Santiago!
	/// </summary>
	public void StartSantiagoBeh( bool mute_state )
	{
		InitSantiagoBeh( mute_state );
		// Entering Awake sets the first 5 to 8 second deadline before enabled lets Update run.
		CurrentState = SantiagoState.Awake;
		if( !mute )
		{
			SoundSystem.Instance.PlayEventOnStart( SoundSystemEvents.FarmaSpeech.Farma.snd_farma_fotel );
		}
		enabled = true;
	}

	/// <summary>
	/// Wyłącz Santiago!
	/// </summary>
	public void StopSantiagoBeh()
	{
		// Unknown has no case in SetCurrentState, so stopping changes only the recorded state and
		// leaves sounds, subtitles and animations as they are.
		CurrentState = SantiagoState.Unknown;
		enabled = false;
	}

	/// <summary>
	/// Sprawdzanie i ewentualna zmiana stanu przez timer.
	/// </summary>
	private void OnTimerEvent()
	{
		switch( CurrentState )
		{
			case SantiagoState.Awake:
				CurrentState = SantiagoState.FallingAsleep;
				break;
			case SantiagoState.FallingAsleep:
				CurrentState = SantiagoState.Sleeps;
				break;
			case SantiagoState.Sleeps:
				CurrentState = SantiagoState.Waking;
				break;
			case SantiagoState.Waking:
				CurrentState = SantiagoState.Awake;
				break;
		}
	}

	private void Update()
	{
		// A timer of float.MaxValue, set while locked or before start, is never passed.
		if( Time.time > timer )
		{
			OnTimerEvent();
		}
	}
}
