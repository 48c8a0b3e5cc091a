/*
 * A single Animate component keeps a list of playing keyframes and, each frame, calls Update on
 * each of them with Time.deltaTime. It drops a keyframe from the list once its Update returns
 * false. StartKeyFrame calls Start before the first Update. Sequence and simultaneous keyframes
 * start and update their own children, so only the outermost keyframe goes into the playing list.
 * Commands, delegate calls and frame settings act in Start and end at their first Update.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// InvokeDelagate calls this with its own Id and the param it was built with.
/// </summary>
public delegate void AnimateInvokeHandler(int id, object param);

/// <summary>
/// Plays keyframes on transforms: a sequence runs its children one after another, a
/// simultaneous keyframe runs them together until all have ended, and the tweens move, scale or
/// rotate a transform to an end value over a duration with an Ease curve. FloatDelegates holds
/// the curves in the order of the Ease enum; a curve takes (time, start, change, duration).
/// </summary>
[AddComponentMenu("Animation2D/Animate")]
public class Animate : MonoBehaviour
{
	/// <summary>
	/// Start is called once before the updates begin; Update returns true while the keyframe still
	/// runs and false once it has ended.
	/// </summary>
	public interface IAnimateKeyFrame
	{
		int Id { get; }
		void Start();
		bool Update(float deltaTime);
	}

	public interface ICommand
	{
		void Execute();
	}

	/// <summary>
	/// TweenKeyFrame indexes this with (int)Ease, so the array's order must match the Ease enum.
	/// </summary>
	public static readonly EaseFloat[] FloatDelegates = Equations.CreateFloatDelegates();

	private static Animate instance;
	private List<IAnimateKeyFrame> playing = new List<IAnimateKeyFrame>();

	/// <summary>
	/// If no Animate exists yet, one is created on a new GameObject named "Animate"; Awake of any
	/// Animate also takes over the instance.
	/// </summary>
	public static Animate Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new GameObject("Animate").AddComponent<Animate>();
			}
			return instance;
		}
	}

	void Awake()
	{
		instance = this;
	}

	public void StartKeyFrame(IAnimateKeyFrame keyFrame)
	{
		// Removing first means that starting a keyframe that is already playing restarts it once,
		// instead of adding a second entry that would be updated twice.
		playing.Remove(keyFrame);
		keyFrame.Start();
		playing.Add(keyFrame);
	}

	public bool IsPlaying(IAnimateKeyFrame keyFrame)
	{
		return keyFrame != null && playing.Contains(keyFrame);
	}

	/// <summary>
	/// Only removes the keyframe from the list; the transform stays where the last Update left it
	/// and no end value is set.
	/// </summary>
	public void Stop(IAnimateKeyFrame keyFrame)
	{
		playing.Remove(keyFrame);
	}

	void Update()
	{
		// Takes a copy so keyframes may start or stop others during this pass; the Contains check
		// skips any keyframe stopped earlier in the same pass.
		IAnimateKeyFrame[] frames = playing.ToArray();
		for (int i = 0; i < frames.Length; i++)
		{
			if (playing.Contains(frames[i]) && !frames[i].Update(Time.deltaTime))
			{
				playing.Remove(frames[i]);
			}
		}
	}

	public abstract class KeyFrame : IAnimateKeyFrame
	{
		private int id;

		protected KeyFrame(int id)
		{
			this.id = id;
		}

		public int Id
		{
			get { return id; }
		}

		public virtual void Start()
		{
		}

		public abstract bool Update(float deltaTime);
	}

	public class SequenceKeyFrame : KeyFrame
	{
		private IAnimateKeyFrame[] frames;
		private int current;

		public SequenceKeyFrame(int id, params IAnimateKeyFrame[] frames) : base(id)
		{
			this.frames = frames;
		}

		public override void Start()
		{
			current = 0;
			// Only the first child starts here; each later child starts when the one before it
			// ends.
			if (frames.Length > 0) frames[0].Start();
		}

		public override bool Update(float deltaTime)
		{
			while (current < frames.Length)
			{
				if (frames[current].Update(deltaTime))
				{
					return true;
				}
				// Time left over from the ended child is not passed on, so the next child starts
				// with a zero-length update in the same call. A child that ends at once, such as a
				// command group, lets the loop go straight on, so several instant children run in
				// one frame.
				deltaTime = 0f;
				current++;
				if (current < frames.Length) frames[current].Start();
			}
			// Also reached on the first Update when there are no children.
			return false;
		}
	}

	public class SimultaneousKeyFrame : KeyFrame
	{
		private IAnimateKeyFrame[] frames;
		private bool[] running;

		public SimultaneousKeyFrame(int id, params IAnimateKeyFrame[] frames) : base(id)
		{
			this.frames = frames;
		}

		public override void Start()
		{
			// The flags are rebuilt at each Start, so a restart runs all children again.
			running = new bool[frames.Length];
			for (int i = 0; i < frames.Length; i++)
			{
				frames[i].Start();
				running[i] = true;
			}
		}

		public override bool Update(float deltaTime)
		{
			bool any = false;
			for (int i = 0; i < frames.Length; i++)
			{
				if (running[i])
				{
					// A child that has ended gets no more updates; the group ends only when every
					// child has returned false.
					running[i] = frames[i].Update(deltaTime);
					any |= running[i];
				}
			}
			return any;
		}
	}

	public class DelayKeyframe : KeyFrame
	{
		private float duration;
		private float elapsed;

		public DelayKeyframe(int id, float duration) : base(id)
		{
			this.duration = duration;
		}

		public override void Start()
		{
			elapsed = 0f;
		}

		public override bool Update(float deltaTime)
		{
			elapsed += deltaTime;
			// With duration 1 and steps of 0.4, elapsed goes 0.4, 0.8, 1.2, so the delay ends on
			// the third update; a duration of zero or less ends on the first.
			return elapsed < duration;
		}
	}

	/// <summary>
	/// Runs its commands at once and ends in the same frame.
	/// </summary>
	public class CommandGroupKeyFrame : KeyFrame
	{
		private ICommand[] commands;

		public CommandGroupKeyFrame(int id, ICommand[] commands) : base(id)
		{
			this.commands = commands;
		}

		public override void Start()
		{
			// The commands run in array order; the keyframe then ends at its first Update.
			for (int i = 0; i < commands.Length; i++) commands[i].Execute();
		}

		public override bool Update(float deltaTime)
		{
			return false;
		}
	}

	public class InvokeDelagate : KeyFrame
	{
		private AnimateInvokeHandler handler;
		private object param;

		public InvokeDelagate(int id, AnimateInvokeHandler handler, object param) : base(id)
		{
			this.handler = handler;
			this.param = param;
		}

		public override void Start()
		{
			// The handler runs once per Start, not on every update.
			handler(Id, param);
		}

		public override bool Update(float deltaTime)
		{
			return false;
		}
	}

	public class SetFrameKeyFrame : KeyFrame
	{
		private Transform target;
		private int frame;

		public SetFrameKeyFrame(int id, Transform target, int frame) : base(id)
		{
			this.target = target;
			this.frame = frame;
		}

		public override void Start()
		{
			(target.GetComponent(typeof(Animation2D)) as Animation2D).SetFrame(frame);
		}

		public override bool Update(float deltaTime)
		{
			return false;
		}
	}

	public class PlayAnimation : KeyFrame
	{
		private Animation animation;
		private string clip;

		public PlayAnimation(int id, Animation animation, string clip) : base(id)
		{
			this.animation = animation;
			this.clip = clip;
		}

		public override void Start()
		{
			animation.Play(clip);
		}

		public override bool Update(float deltaTime)
		{
			// Ends once the Animation no longer plays the clip, whether the clip ran out or
			// something else stopped it.
			return animation.IsPlaying(clip);
		}
	}

	public class SetLocalScale : ICommand
	{
		private Transform target;
		private Vector3 scale;

		public SetLocalScale(Transform target, Vector3 scale)
		{
			this.target = target;
			this.scale = scale;
		}

		public void Execute()
		{
			target.localScale = scale;
		}
	}

	public class ActivateObject : ICommand
	{
		private GameObject target;
		private bool active;

		public ActivateObject(GameObject target, bool active)
		{
			this.target = target;
			this.active = active;
		}

		public void Execute()
		{
			target.SetActiveRecursively(active);
		}
	}

	/// <summary>
	/// Eases one float of a transform from its value at Start to the end value.
	/// </summary>
	public abstract class TweenKeyFrame : KeyFrame
	{
		protected Transform target;
		private float from;
		private float to;
		private float duration;
		private float elapsed;
		private EaseFloat ease;

		protected TweenKeyFrame(int id, Transform target, float to, float duration, Ease ease) : base(id)
		{
			this.target = target;
			this.to = to;
			this.duration = duration;
			this.ease = FloatDelegates[(int)ease];
		}

		protected void SetFrom(float from)
		{
			this.from = from;
		}

		public override void Start()
		{
			elapsed = 0f;
			// The start value is read when the tween starts, not when it is built, so in a
			// sequence it picks up where the previous step left the transform.
			from = Get();
		}

		public override bool Update(float deltaTime)
		{
			elapsed += deltaTime;
			// On the last step the exact end value is set, whatever the curve gives near the end,
			// and the tween ends.
			if (elapsed >= duration)
			{
				Set(to);
				return false;
			}
			// The curve gets the elapsed time, the start, the change to - from and the duration;
			// e.g. from 2 to 10 passes change 8.
			Set(ease(elapsed, from, to - from, duration));
			return true;
		}

		protected abstract float Get();
		protected abstract void Set(float value);
	}

	public class MoveToLocalX : TweenKeyFrame
	{
		public MoveToLocalX(int id, Transform target, float to, float duration, Ease ease) : base(id, target, to, duration, ease) { }
		protected override float Get() { return target.localPosition.x; }
		/// <summary>
		/// The position is copied, changed and assigned back because localPosition returns a copy
		/// of the vector; only x changes.
		/// </summary>
		protected override void Set(float value) { Vector3 p = target.localPosition; p.x = value; target.localPosition = p; }
	}

	/// <summary>
	/// Moves along x like MoveToLocalX, with the position set at once each frame.
	/// </summary>
	public class NPMoveToLocalX : MoveToLocalX
	{
		public NPMoveToLocalX(int id, Transform target, float to, float duration, Ease ease) : base(id, target, to, duration, ease) { }
	}

	public class MoveToLocalY : TweenKeyFrame
	{
		public MoveToLocalY(int id, Transform target, float to, float duration, Ease ease) : base(id, target, to, duration, ease) { }
		protected override float Get() { return target.localPosition.y; }
		protected override void Set(float value) { Vector3 p = target.localPosition; p.y = value; target.localPosition = p; }
	}

	public class ScaleToLocalX : TweenKeyFrame
	{
		public ScaleToLocalX(int id, Transform target, float to, float duration, Ease ease) : base(id, target, to, duration, ease) { }
		protected override float Get() { return target.localScale.x; }
		protected override void Set(float value) { Vector3 s = target.localScale; s.x = value; target.localScale = s; }
	}

	public class ScaleToLocalY : TweenKeyFrame
	{
		public ScaleToLocalY(int id, Transform target, float to, float duration, Ease ease) : base(id, target, to, duration, ease) { }
		protected override float Get() { return target.localScale.y; }
		protected override void Set(float value) { Vector3 s = target.localScale; s.y = value; target.localScale = s; }
	}

	/// <summary>
	/// Turns the transform about z from one angle to another, linearly.
	/// </summary>
	public class RotateToLocalZKeyFrame : TweenKeyFrame
	{
		private float fromAngle;

		/// <summary>
		/// A rotation always uses Ease.Linear.
		/// </summary>
		public RotateToLocalZKeyFrame(int id, Transform target, float from, float to, float duration) : base(id, target, to, duration, Ease.Linear)
		{
			fromAngle = from;
		}

		/// <summary>
		/// Get returns fromAngle, so the start is the angle given to the constructor, not the
		/// transform's current angle.
		/// </summary>
		public override void Start()
		{
			base.Start();
			SetFrom(fromAngle);
		}

		protected override float Get() { return fromAngle; }
		/// <summary>
		/// Only the z Euler angle is changed; x and y keep their current values.
		/// </summary>
		protected override void Set(float value) { Vector3 e = target.localEulerAngles; e.z = value; target.localEulerAngles = e; }
	}
}
