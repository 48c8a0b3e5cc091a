/*
 * Runs the sorting-plant item through its task states. StartEpisode2 spawns it,
 * Verb_E2_SortowanieTask_Start moves it to ItemState1, and Verb_SortowniaFirstEnter moves it to
 * ItemState2. Finishing the sorting task or the money task leads to ItemState3. Each state has its
 * own Use handler that plays a different cutscene once; in ItemState2 the choice depends on
 * ManagerScript.SortowniaLevel. On entering the location the collider is attached whatever the
 * state, and leaving detaches it.
 */
using UnityEngine;

/// <summary>
/// Custom item class for sortownia with the belt.
/// </summary>
[AdventureItemAttribute(AdventureItemType.Sortownia)]
public class Sortownia : AdventureItem
{
	/// <summary>
	/// Initializes a new instance of the <see cref="Sortownia"/> class.
	/// </summary>
	public Sortownia()
		: base(Location.Wysypisko, AdventureItemType.Sortownia, ObjectType.Item, AdventureItemFlags.CanHighlight, null)
	{
		// Set only in the parameterless constructor; the reader constructor does not assign it.
		this.HintUILocalPositionDelta = new Vector3(0f, 0f, -27.06f);
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="Sortownia"/> class.
	/// </summary>
	/// <param name="reader">Reader.</param>
	public Sortownia(GameBinaryReader reader)
		: base(reader)
	{
	}

	/// <summary>
	/// Writes the saved game.
	/// </summary>
	/// <param name="writer">Writer.</param>
	public override void Write(GameBinaryWriter writer)
	{
		base.Write(writer);
	}
	#region callbacks

	/// <summary>
	/// Verb_E2_PieniadzeTask_Done is accepted from Any state. It can therefore close the item
	/// straight from ItemSpawned or ItemState1, skipping ItemState2, while the sorting-task path
	/// needs ItemState2 first.
	/// </summary>
	[Trigger(AdventureState.ItemState1, AdventureTrigger.Verb_SortowniaFirstEnter, AdventureState.ItemState2)]
	[Trigger(AdventureState.Any, AdventureTrigger.Verb_E2_PieniadzeTask_Done, AdventureState.ItemState3)]
	[Trigger(AdventureState.ItemState2, AdventureTrigger.Verb_E2_SortowanieTask_Done, AdventureState.ItemState3)]
	[Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]
	[Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_E2_SortowanieTask_Start, AdventureState.ItemState1)]
	public void ItemAllowedTransitions(StateEventArgs args) {}

	[Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
	public void PerformVerb(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(WysypiskoConsts.Cutscenes.sortownia_use);
	}

	[State(AdventureState.ItemState1, StateMode.Enter)]
	public void TaskInProgrss(StateEventArgs args)
	{
	}

	[Verb(AdventureVerb.Use, AdventureState.ItemState1)]
	public void SortowanieFirst(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(WysypiskoConsts.Cutscenes.sortownia_enter_first_time);
	}

	[Verb(AdventureVerb.Use, AdventureState.ItemState2)]
	public void SortowanieAgain(VerbEventArgs args)
	{
		// Levels 0, 1 and 2 play sortownia_enter. Level 3 or more plays sortownia_no_more, the
		// same cutscene ItemState3 uses.
		if(ManagerScript.SortowniaLevel < 3)
			CutsceneScript.PlayCutsceneOnce(WysypiskoConsts.Cutscenes.sortownia_enter);
		else
			CutsceneScript.PlayCutsceneOnce(WysypiskoConsts.Cutscenes.sortownia_no_more);
	}

	[Verb(AdventureVerb.Use, AdventureState.ItemState3)]
	public void PoSortowaniu(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(WysypiskoConsts.Cutscenes.sortownia_no_more);
	}

	[Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
	public void EnterLocation(Location location)
	{
		if(location == this.ItemLocation) InitItem();
	}

	private void InitItem()
	{
		// Unlike the other items here, the collider is registered and attached with no state
		// check, so this also happens in ItemNotSpawnedYet and ItemState3.
		this.AddGraphicsObjects(new ObserverCollider[]{ManagerScript.CurrentScene.Colliders[WysypiskoConsts.Colliders.sortowania]});
		AttachObject();
	}

	[Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
	public void LeaveLocation(Location location)
	{
		DetachObject();
		CleanObject();
	}

	public override bool IsHintObjectVisible (ObserverCollider collider)
	{
		// Same hint rule as the other items: the object must be active and its layer must not be
		// the one the 4096 mask bit denotes.
		return collider.gameObject.active && 
				((1 << collider.gameObject.layer) & 4096) == 0;
	}
	#endregion
}
