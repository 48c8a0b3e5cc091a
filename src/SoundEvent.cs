using UnityEngine;

public delegate void SoundEventHandler(SoundEvent source);

/// <summary>
/// One sound event of SoundSystemEvents: its clip, loaded by id from Resources/Sounds, and its
/// length. SoundFinished is raised each time a playing of the event ends.
/// </summary>
public class SoundEvent
{
	public readonly int EventId;
	public AudioClip Clip;
	public bool Random;
	public event SoundEventHandler SoundFinished;

	public SoundEvent(int eventId)
	{
		EventId = eventId;
		Clip = Resources.Load("Sounds/" + eventId, typeof(AudioClip)) as AudioClip;
	}

	public float Length
	{
		get { return Clip != null ? Clip.length : 0; }
	}

	public int CurrentEventId
	{
		get { return EventId; }
	}

	public void RaiseSoundFinished()
	{
		if (SoundFinished != null)
		{
			SoundFinished(this);
		}
	}
}

/// <summary>
/// One playing of a sound event; SoundSystem counts its time down while the game is not paused.
/// </summary>
public class SoundEventPlayer
{
	public SoundEvent CurrentEvent;
	public float LastClipLength;
	public float Remaining;

	public SoundEventPlayer(SoundEvent soundEvent)
	{
		CurrentEvent = soundEvent;
		LastClipLength = soundEvent.Length;
		Remaining = LastClipLength;
	}

	public SoundEvent Clips
	{
		get { return CurrentEvent; }
	}
}
