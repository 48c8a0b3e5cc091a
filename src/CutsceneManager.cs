/*
 * Cutscenes are registered by root id through AddCutscenes, and at most one root plays at a time.
 * Update drives the playing root; when it returns false, the manager clears it, calls OnFinished,
 * then starts the next queued root. LeaveLocation stops the playing root and forgets the queue and
 * every registration.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the location's cutscenes by id, one root at a time, and updates it every frame.
/// QueueCutscene waits for the playing one to end; PlayCutsceneOnce starts at once unless the
/// playing cutscene may not be broken. GlobalBreakLock makes the next cutscene unbreakable.
/// </summary>
public class CutsceneManager : MonoBehaviour
{
	public static CutsceneManager Instance;

	public RootCutscene PlayingCutscene;
	public bool GlobalBreakLock;

	private Dictionary<int, RootCutscene> cutscenes = new Dictionary<int, RootCutscene>();
	private Queue<RootCutscene> queue = new Queue<RootCutscene>();
	/// <summary>
	/// Copied from GlobalBreakLock when a root starts; cleared when it stops or finishes.
	/// </summary>
	private bool playingLocked;

	public CutsceneManager Initalize()
	{
		Instance = this;
		cutscenes.Clear();
		queue.Clear();
		PlayingCutscene = null;
		GlobalBreakLock = false;
		playingLocked = false;
		return this;
	}

	void Awake()
	{
		Instance = this;
	}

	public void AddCutscenes(params RootCutscene[] roots)
	{
		for (int i = 0; i < roots.Length; i++)
		{
			if (roots[i] != null)
			{
				// A later root with the same id replaces the earlier one; null entries are
				// skipped.
				cutscenes[roots[i].CutsceneId] = roots[i];
			}
		}
	}

	public bool IsPlaying
	{
		get { return PlayingCutscene != null; }
	}

	public bool CannotBreakCurrent
	{
		// Breaking is refused while the lock is set or while the root's CanStop is off, which
		// SetBreak commands may change during play.
		get { return PlayingCutscene != null && (playingLocked || !PlayingCutscene.CanStop); }
	}

	public bool CanBreakCurrent
	{
		get { return PlayingCutscene != null && !CannotBreakCurrent; }
	}

	public bool CanFastForwadCurrent
	{
		get { return PlayingCutscene != null && PlayingCutscene.AllowFastForward; }
	}

	public bool IsCutscenePlaying(int id)
	{
		return PlayingCutscene != null && PlayingCutscene.FindCutscene(id) != null;
	}

	/// <summary>
	/// The checks run in order: an unknown id gives NotFound, the same root gives AlreadyPlaying
	/// without a restart, and a lock gives CantBreak. Otherwise the current root is stopped and
	/// this one starts, while the queue is kept.
	/// </summary>
	public CutsceneStatus PlayCutsceneOnce(int id)
	{
		RootCutscene root;
		if (!cutscenes.TryGetValue(id, out root))
		{
			Debug.Log("[CutsceneManager] cutscene " + id + " not found");
			return CutsceneStatus.NotFound;
		}
		if (PlayingCutscene == root)
		{
			return CutsceneStatus.AlreadyPlaying;
		}
		if (CannotBreakCurrent)
		{
			return CutsceneStatus.CantBreak;
		}
		StopCutscene();
		Play(root);
		return CutsceneStatus.Started;
	}

	public void QueueCutscene(int id)
	{
		RootCutscene root;
		if (!cutscenes.TryGetValue(id, out root))
		{
			Debug.Log("[CutsceneManager] cutscene " + id + " not found");
			return;
		}
		if (PlayingCutscene == null)
		{
			Play(root);
		}
		else
		{
			queue.Enqueue(root);
		}
	}

	private void Play(RootCutscene root)
	{
		// Each Play uses up the global lock, whether it came from PlayCutsceneOnce, the queue or
		// Update.
		playingLocked = GlobalBreakLock;
		GlobalBreakLock = false;
		PlayingCutscene = root;
		Debug.Log("[CutsceneManager] playing cutscene " + root.CutsceneId);
		root.Start();
	}

	public void StopCutscene()
	{
		if (PlayingCutscene != null)
		{
			RootCutscene stopped = PlayingCutscene;
			// Cleared before Stop, so code run by Stop sees nothing playing; a stopped root does
			// not get OnFinished.
			PlayingCutscene = null;
			playingLocked = false;
			stopped.Stop();
		}
	}

	public void StopSubCutscene(int id)
	{
		if (PlayingCutscene == null) return;
		Cutscene sub = PlayingCutscene.FindCutscene(id);
		// The root itself is never stopped here; StopCutscene does that.
		if (sub != null && sub != PlayingCutscene)
		{
			sub.Stop();
		}
	}

	public void ToggleFastForward()
	{
		if (PlayingCutscene != null)
		{
			PlayingCutscene.FindNextFastForwardMarker();
		}
	}

	public static void LeaveLocation()
	{
		if (Instance != null)
		{
			Instance.StopCutscene();
			Instance.queue.Clear();
			Instance.cutscenes.Clear();
		}
	}

	void Update()
	{
		if (PlayingCutscene != null && !PlayingCutscene.Update())
		{
			RootCutscene finished = PlayingCutscene;
			PlayingCutscene = null;
			playingLocked = false;
			Debug.Log("[CutsceneManager] cutscene " + finished.CutsceneId + " finished");
			// Runs after clearing, so OnFinished may start another cutscene; a queued one then
			// waits for it.
			finished.OnFinished();
		}
		if (PlayingCutscene == null && queue.Count > 0)
		{
			// One queued root starts per finish, in the same frame the previous one ended.
			Play(queue.Dequeue());
		}
	}
}
