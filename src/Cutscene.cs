using UnityEngine;

/// <summary>
/// One step of a cutscene. Start begins it, Update returns false once it has ended, Stop cuts
/// it short and FastForward skips to its end. The flags give the step's rules; a blocker holds
/// the steps after it in its group until it ends.
/// </summary>
public class Cutscene
{
	public int CutsceneId;
	public CutsceneFlags Flags;
	public bool IsPlaying;
	public bool IsFastForward;
	public Cutscene Parent;
	public RootCutscene Root;

	public Cutscene()
	{
		CutsceneId = -1;
	}

	public Cutscene(int id, CutsceneFlags flags)
	{
		CutsceneId = id;
		Flags = flags;
	}

	public bool IsBlocker
	{
		get { return GetFlag(CutsceneFlags.Blocker); }
		set { SetFlag(CutsceneFlags.Blocker, value); }
	}

	public bool CanStop
	{
		get { return GetFlag(CutsceneFlags.CanStop); }
		set { SetFlag(CutsceneFlags.CanStop, value); }
	}

	public bool AllowFastForward
	{
		get { return GetFlag(CutsceneFlags.AllowFastForward); }
		set { SetFlag(CutsceneFlags.AllowFastForward, value); }
	}

	public bool RandomSubcutscene
	{
		get { return GetFlag(CutsceneFlags.RandomSubCutscenes); }
		set { SetFlag(CutsceneFlags.RandomSubCutscenes, value); }
	}

	public bool CheckWalkingSurface
	{
		get { return GetFlag(CutsceneFlags.CheckWalkingSurface); }
		set { SetFlag(CutsceneFlags.CheckWalkingSurface, value); }
	}

	public bool IsGroupCutscene
	{
		get { return GetFlag(CutsceneFlags.IsGroupCutscene); }
		set { SetFlag(CutsceneFlags.IsGroupCutscene, value); }
	}

	public bool DontRepeat
	{
		get { return GetFlag(CutsceneFlags.DontRepeat); }
		set { SetFlag(CutsceneFlags.DontRepeat, value); }
	}

	public bool ForceNoBlendOut
	{
		get { return GetFlag(CutsceneFlags.ForceNoBlendout); }
		set { SetFlag(CutsceneFlags.ForceNoBlendout, value); }
	}

	public bool IsFastForwardMarker
	{
		get { return GetFlag(CutsceneFlags.FastForwardMarker); }
		set { SetFlag(CutsceneFlags.FastForwardMarker, value); }
	}

	private bool GetFlag(CutsceneFlags flag)
	{
		return (Flags & flag) == flag;
	}

	private void SetFlag(CutsceneFlags flag, bool value)
	{
		if (value) Flags |= flag; else Flags &= ~flag;
	}

	public virtual void Start()
	{
		IsPlaying = true;
	}

	public virtual void Stop()
	{
		IsPlaying = false;
	}

	public virtual void FastForward()
	{
		IsPlaying = false;
	}

	public virtual bool Update()
	{
		return IsPlaying;
	}

	/// <summary>
	/// Called by the group once Update has returned false.
	/// </summary>
	public virtual void OnFinished()
	{
	}

	public virtual Cutscene FindCutscene(int id)
	{
		return id == CutsceneId ? this : null;
	}

	/// <summary>
	/// Sets Parent and Root through the tree below this step.
	/// </summary>
	public void Link(Cutscene parent, RootCutscene root)
	{
		Parent = parent;
		Root = root;
		BaseGroupCutscene group = this as BaseGroupCutscene;
		if (group != null)
		{
			for (int i = 0; i < group.CutScenes.Length; i++)
			{
				group.CutScenes[i].Link(this, root);
			}
		}
	}

	public override string ToString()
	{
		return GetType().Name + " " + CutsceneId;
	}
}
