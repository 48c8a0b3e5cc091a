/*
 * Controls the chute hatch in Wysypisko through two colliders, one for the closed hatch and one
 * for the open hatch. StartEpisode2 spawns the item and Verb_E3_OtworzycZsypTask_Done makes it
 * ready. On entering the location the state decides which collider is shown and attached: the
 * closed one while spawned, the open one while ready. In both states, Use plays the refusal
 * cutscene only when the hero holds nothing.
 */
using UnityEngine;

/// <summary>
/// Custom item class for wyjscie do Zsypow.
/// </summary>
[AdventureItemAttribute(AdventureItemType.WyjscieZsyp)]
public class WyjscieZsyp : AdventureItem
{
	private GameObject otwarte;
	private GameObject zamkniete;

	/// <summary>
	/// Initializes a new instance of the <see cref="WyjscieZsyp"/> class.
	/// </summary>
	public WyjscieZsyp()
		: base(Location.Wysypisko, AdventureItemType.WyjscieZsyp, ObjectType.Item, AdventureItemFlags.CanHighlight, null)
	{
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="WyjscieZsyp"/> class.
	/// </summary>
	/// <param name="reader">Reader.</param>
	public WyjscieZsyp(GameBinaryReader reader)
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

	[Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]
	public void ItemAllowedTransitions(StateEventArgs args) {}

	[Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_E3_OtworzycZsypTask_Done, AdventureState.ItemReady)]
	public void WejscieOtwarte(StateEventArgs args)
	{
	}

	[Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
	public void Nieaktywne(VerbEventArgs args)
	{
		// Only an empty hand triggers a reaction. Item == ItemNone plays KretesNoCanDo, and any
		// other item value plays nothing here.
		if(ManagerScript.CurrentHero.Item == KretesConsts.ItemNone)
		{
			CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
		}
	}

	[Verb(AdventureVerb.Use, AdventureState.ItemReady)]
	public void ZsypWejscie(VerbEventArgs args)
	{
		// Same empty-hand check as in the spawned state, now against the open hatch.
		if(ManagerScript.CurrentHero.Item == KretesConsts.ItemNone)
		{
			CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
		}
	}

	[Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
	public void EnterLocation(Location location)
	{
		if(location == this.ItemLocation) InitItem();
	}

	private void InitItem()
	{
		this.otwarte = ManagerScript.CurrentScene.Colliders[WysypiskoConsts.Colliders.klapaOtwarta].gameObject;
		this.zamkniete = ManagerScript.CurrentScene.Colliders[WysypiskoConsts.Colliders.klapaZamknieta].gameObject;
		// Spawned: hide the open hatch and attach the closed one. Ready: hide the closed hatch and
		// attach the open one. In ItemNotSpawnedYet neither branch runs, so both objects stay as
		// the scene has them and nothing is attached.
		if(this.CurrentState == AdventureState.ItemSpawned)
		{
			this.otwarte.SetActiveRecursively(false);
			this.AddGraphicsObjects(new ObserverCollider[]{ManagerScript.CurrentScene.Colliders[WysypiskoConsts.Colliders.klapaZamknieta]});
			AttachObject();
		}
		else if(this.CurrentState == AdventureState.ItemReady)
		{
			// Only the open collider is registered in this state; the closed one is deactivated
			// instead.
			this.AddGraphicsObjects(new ObserverCollider[]{ManagerScript.CurrentScene.Colliders[WysypiskoConsts.Colliders.klapaOtwarta]});
			this.zamkniete.SetActiveRecursively(false);
			AttachObject();
		}
	}

	[Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
	public void LeaveLocation(Location location)
	{
		// Runs in every state, including ItemNotSpawnedYet, where InitItem attached nothing.
		DetachObject();
		CleanObject();
	}
	#endregion
}
