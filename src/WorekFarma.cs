/*
 * Runs the farm sack through three states: spawned on StartEpisode2, ready after
 * Verb_SantiagoTalk1, and taken on Verb_WorekWziety_Use. While it is only spawned, every action is
 * refused; once ready, Use plays cutWorekTake. Bataty.Spawned_Use looks for WorekFarma in the item
 * UI when it chooses a mound cutscene.
 */
using UnityEngine;

[AdventureItem(AdventureItemType.WorekFarma)]
public class WorekFarma : AdventureItem
{
	public WorekFarma()
		: base(Location.Farma, AdventureItemType.WorekFarma, ObjectType.Item, AdventureItemFlags.CanHighlight, 24)
	{
	}

	public WorekFarma(GameBinaryReader reader) : base(reader) { }

	public override void Write( GameBinaryWriter writer )
	{
		base.Write( writer );
	}

	[Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]
	[Trigger(AdventureState.ItemReady, AdventureTrigger.Verb_WorekWziety_Use, AdventureState.ItemTaken)]
	[Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_SantiagoTalk1, AdventureState.ItemReady)]
	public void AvailableTransitions( StateEventArgs args )
	{
	}

	[Verb(AdventureVerb.UseWith, AdventureState.ItemSpawned)]
	public void Spawned_UseWith( VerbEventArgs args )
	{
		CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
	}

	[Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
	public void Spawned_Use( VerbEventArgs args )
	{
		CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
	}

	/// <summary>
	/// Hides the sack's main graphics as soon as the Taken state is entered.
	/// </summary>
	[State(AdventureState.ItemTaken, StateMode.Enter)]
	public void ItemTaken( StateEventArgs args )
	{
		MainGrahicsObject.gameObject.SetActiveRecursively( false );
	}

	[Verb(AdventureVerb.UseWith, AdventureState.ItemReady)]
	public void Ready_UseWith(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce( GlobalCutscenes.KretesNoCanDo );
	}

	[Verb(AdventureVerb.Use, AdventureState.ItemReady)]
	public void Ready_Use( VerbEventArgs args )
	{
		// If cutWorekTake reports BadSurface, the refusal cutscene plays instead.
		if( CutsceneScript.PlayCutsceneOnce( FarmaConsts.Cutscenes.cutWorekTake ) == CutsceneStatus.BadSurface )
			CutsceneScript.PlayCutsceneOnce( GlobalCutscenes.KretesNoCanDo );
	}

	[Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
	public void EnterLocation( Location location )
	{
		// Only entry into the sack's own location sets it up.
		if( location == ItemLocation )
		{
			InitItem();
		}
	}

	private void InitItem()
	{
		// Spawned and Ready both keep the sack's collider attached. In any other state,
		// colliderWorek is switched off on entry.
		if( CurrentState == AdventureState.ItemSpawned ||
			CurrentState == AdventureState.ItemReady)
		{
			AddGraphicsObjects( new ObserverCollider[] { ManagerScript.CurrentScene.Colliders[ FarmaConsts.Colliders.colliderWorek ] } );
			AttachObject();
		}
		else
		{
			ManagerScript.CurrentScene.Colliders[ FarmaConsts.Colliders.colliderWorek ].gameObject.SetActiveRecursively( false );
		}
	}

	[Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
	public void LeaveLocation( Location location )
	{
		DetachObject();
		CleanObject();
	}
}
