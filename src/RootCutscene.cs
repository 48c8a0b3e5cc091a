using System.Collections.Generic;

/// <summary>
/// The top of a cutscene tree, played by CutsceneManager. It keeps the steps that have ended,
/// and a skip fast-forwards everything up to the next fast-forward marker.
/// </summary>
public class RootCutscene : BaseGroupCutscene
{
	public List<Cutscene> FinishedCutscenes = new List<Cutscene>();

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
