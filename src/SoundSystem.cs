using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the game's sound events by id. One instance lives across scenes; it is made on first
/// use. Speech and effects take Volume, the music its own volume.
/// </summary>
public class SoundSystem : MonoBehaviour
{
	private static SoundSystem instance;
	private readonly Dictionary<int, SoundEvent> events = new Dictionary<int, SoundEvent>();
	private readonly List<SoundEventPlayer> players = new List<SoundEventPlayer>();
	private bool paused;

	public float Volume = 1.0f;
	public float MusicVolume = 1.0f;

	public static bool IsSoundSystemAvailable
	{
		get { return instance != null; }
	}

	public static SoundSystem Instance
	{
		get
		{
			if (instance == null)
			{
				GameObject go = new GameObject("SoundSystem");
				DontDestroyOnLoad(go);
				instance = go.AddComponent<SoundSystem>();
				instance.Initialize();
			}
			return instance;
		}
	}

	public void Initialize()
	{
		Volume = GameConfig.SoundOn ? GameConfig.SpeechVolume : 0;
		MusicVolume = GameConfig.SoundOn ? GameConfig.MusicVolume : 0;
	}

	/// <summary>
	/// Forgets the loaded clips so that the speech of the current language is loaded again.
	/// </summary>
	public void InitializeAssets()
	{
		events.Clear();
	}

	public void SetVolume(float volume)
	{
		Volume = volume;
	}

	public void SetMusicVolume(float volume)
	{
		MusicVolume = volume;
	}

	public SoundEvent FindEvent(int eventId)
	{
		SoundEvent soundEvent;
		if (!events.TryGetValue(eventId, out soundEvent))
		{
			soundEvent = new SoundEvent(eventId);
			events[eventId] = soundEvent;
		}
		return soundEvent;
	}

	public SoundEventPlayer FindPlayingEvent(int eventId)
	{
		return players.Find(p => p.CurrentEvent.EventId == eventId);
	}

	public bool IsPlaying(int eventId)
	{
		return FindPlayingEvent(eventId) != null;
	}

	public bool AnyIsPlaying
	{
		get { return players.Count > 0; }
	}

	public SoundEventPlayer PlayEvent(int eventId)
	{
		SoundEventPlayer player = new SoundEventPlayer(FindEvent(eventId));
		players.Add(player);
		return player;
	}

	/// <summary>
	/// Plays the event unless it is already playing; then the playing one is given back.
	/// </summary>
	public SoundEventPlayer PlayEventOnce(int eventId)
	{
		return FindPlayingEvent(eventId) ?? PlayEvent(eventId);
	}

	public void PlayEventOnStart(int eventId)
	{
		PlayEvent(eventId);
	}

	public void StopEvent(int eventId)
	{
		StopEvent(eventId, false);
	}

	/// <summary>
	/// Stops every playing of the event; a stopped sound raises SoundFinished unless it is
	/// cut off at once.
	/// </summary>
	public void StopEvent(int eventId, bool immediate)
	{
		foreach (SoundEventPlayer player in players.FindAll(p => p.CurrentEvent.EventId == eventId))
		{
			players.Remove(player);
			if (!immediate)
			{
				player.CurrentEvent.RaiseSoundFinished();
			}
		}
	}

	public void OnPause()
	{
		paused = true;
	}

	public void OnResume()
	{
		paused = false;
	}

	private void Update()
	{
		if (paused)
		{
			return;
		}
		foreach (SoundEventPlayer player in players.ToArray())
		{
			player.Remaining -= Time.deltaTime;
			if (player.Remaining <= 0)
			{
				players.Remove(player);
				player.CurrentEvent.RaiseSoundFinished();
			}
		}
	}
}
