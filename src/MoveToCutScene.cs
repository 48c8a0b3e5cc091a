/*
 * Moves a transform in a straight line over a duration. Start records where it begins, and each
 * Update lerps toward a target transform's current position or a fixed local position until the
 * fraction reaches 1.
 */
using UnityEngine;

/// <summary>
/// Moves an object in a straight line over the given seconds: to where another object stands,
/// or to a local position.
/// </summary>
public class MoveToCutScene : Cutscene
{
	private readonly Transform moved;
	private readonly Transform target;
	private readonly Vector3 localTarget;
	private readonly float duration;
	private Vector3 from;
	private float elapsed;

	public MoveToCutScene(int id, Transform moved, Transform target, float duration, CutsceneFlags flags)
		: base(id, flags)
	{
		this.moved = moved;
		this.target = target;
		this.duration = duration;
	}

	public MoveToCutScene(int id, Transform moved, Vector3 localTarget, float duration, CutsceneFlags flags)
		: base(id, flags)
	{
		this.moved = moved;
		this.localTarget = localTarget;
		this.duration = duration;
	}

	public override void Start()
	{
		base.Start();
		elapsed = 0;
		// This takes the world position when following a target and the local position otherwise,
		// matching the field Update writes.
		from = target != null ? moved.position : moved.localPosition;
	}

	public override bool Update()
	{
		if (!IsPlaying)
		{
			return false;
		}
		elapsed += Time.deltaTime;
		// For example, duration 2 and elapsed 0.5 give t 0.25. Fast forward or a zero duration
		// jumps t to 1 and ends the move at once.
		float t = IsFastForward || duration <= 0 ? 1 : Mathf.Clamp01(elapsed / duration);
		if (target != null)
		{
			moved.position = Vector3.Lerp(from, target.position, t);
		}
		else
		{
			moved.localPosition = Vector3.Lerp(from, localTarget, t);
		}
		IsPlaying = t < 1;
		return IsPlaying;
	}

	public override void FastForward()
	{
		IsFastForward = true;
		Update();
	}
}
