/// <summary>
/// A group whose steps are skipped depending on whether an adventure item is in a state: with
/// AbortOnTrue when it is, with AbortOnFalse when it is not.
/// </summary>
public class ConditionalGroupCutscene : BaseGroupCutscene
{
	private readonly AdventureItemType item;
	private readonly AbortConditionMode mode;
	private readonly AdventureState state;

	public ConditionalGroupCutscene(int id, CutsceneFlags flags, AdventureItemType item, InvokeObjectType objectType,
		AbortConditionMode mode, AdventureState state, params Cutscene[] cutscenes)
		: base(id, flags, cutscenes)
	{
		this.item = item;
		this.mode = mode;
		this.state = state;
	}

	public override void Start()
	{
		bool inState = AdventureManager.Instance.CheckItemState(item, state);
		if (inState == (mode == AbortConditionMode.AbortOnTrue))
		{
			IsPlaying = false;
			return;
		}
		base.Start();
	}
}
