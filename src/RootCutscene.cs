using System.Collections.Generic;

/// <summary>
/// The top of a cutscene tree, played by CutsceneManager. It keeps the steps that have ended,
/// and a skip fast-forwards everything up to the next fast-forward marker.
/// </summary>
public class RootCutscene : BaseGroupCutscene
{
	public List<Cutscene> FinishedCutscenes = new List<Cutscene>();
	private readonly List<AdventureNPC> idleNPCs = new List<AdventureNPC>();

	public RootCutscene(int id, params Cutscene[] cutscenes)
		: this(id, CutsceneFlags.Default, cutscenes)
	{
	}

	public RootCutscene(int id, CutsceneFlags flags, params Cutscene[] cutscenes)
		: base(id, flags | CutsceneFlags.RootCutscene, cutscenes)
	{
		Link(null, this);
	}

	public RootCutscene(int id, CutsceneFlags flags, int walkerId, params Cutscene[] cutscenes)
		: base(id, flags | CutsceneFlags.RootCutscene, walkerId, cutscenes)
	{
		Link(null, this);
	}

	public override void Start()
	{
		FinishedCutscenes.Clear();
		IsFastForward = false;
		base.Start();
	}

	/// <summary>
	/// A main cutscene is one the player watches; ambient idle cutscenes are not.
	/// </summary>
	public bool IsMainCutscene
	{
		get { return (Flags & CutsceneFlags.AmbientCutscene) == 0; }
	}

	/// <summary>
	/// An actor of a main cutscene stops its idle behaviour until the cutscene ends.
	/// </summary>
	public void AddIdleNPC(AdventureNPC actor)
	{
		if (actor != null && !idleNPCs.Contains(actor) && actor.EnableIdle)
		{
			actor.EnableIdle = false;
			idleNPCs.Add(actor);
		}
	}

	public override void Stop()
	{
		base.Stop();
		RestoreIdleNPCs();
	}

	public override void OnFinished()
	{
		base.OnFinished();
		RestoreIdleNPCs();
	}

	private void RestoreIdleNPCs()
	{
		foreach (AdventureNPC actor in idleNPCs)
		{
			actor.EnableIdle = true;
		}
		idleNPCs.Clear();
	}

	public void AddFinishedCutscene(Cutscene cutscene)
	{
		FinishedCutscenes.Add(cutscene);
	}

	/// <summary>
	/// Skips the playing steps; the groups then run on in fast-forward until a step that is a
	/// fast-forward marker turns it off.
	/// </summary>
	public void FindNextFastForwardMarker()
	{
		IsFastForward = true;
		FastForward();
	}
}
