/*
 * Runs the poster on the farm. StartEpisode2 spawns it and Verb_PlakatFarmaUse moves it straight
 * to ItemTaken, with no ready step between. While it is spawned, Use plays cutPlakatTake and any
 * Use With is refused.
 */
using UnityEngine;

[AdventureItem(AdventureItemType.PlakatFarma)]
public class PlakatFarma : AdventureItem
{
	public PlakatFarma() : base(Location.Farma, AdventureItemType.PlakatFarma, ObjectType.Item, AdventureItemFlags.CanHighlight, 20 )
	{
	}

	public PlakatFarma(GameBinaryReader reader) : base(reader) { }

	public override void Write( GameBinaryWriter writer )
	{
		base.Write( writer );
	}

	[Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]
	[Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_PlakatFarmaUse, AdventureState.ItemTaken)]
	public void AvailableTransitions( StateEventArgs args )
	{
		 
	}

	/// <summary>
	/// Runs on entering ItemTaken and hides the poster at once, while the scene is still shown.
	/// Later entries rely on InitItem instead.
	/// </summary>
	[State(AdventureState.ItemTaken, StateMode.Enter)]
	public void ItemTaken( StateEventArgs args )
	{
		MainGrahicsObject.gameObject.SetActiveRecursively( false );
	}

	[Verb(AdventureVerb.UseWith, AdventureState.ItemSpawned)]
	public void Spawned_UseWith( VerbEventArgs args )
	{
		CutsceneScript.PlayCutsceneOnce( GlobalCutscenes.KretesNoCanDo );
	}

	[Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
	public void Spawned_Use( VerbEventArgs args )
	{
		// A BadSurface result from the take cutscene falls back to the refusal cutscene.
		if( CutsceneScript.PlayCutsceneOnce( FarmaConsts.Cutscenes.cutPlakatTake ) == CutsceneStatus.BadSurface )
			CutsceneScript.PlayCutsceneOnce( GlobalCutscenes.KretesNoCanDo );
	}

	[Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
	public void EnterLocation( Location location )
	{
		InitItem();
	}

	private void InitItem()
	{
		// Only a spawned poster gets its collider attached. Once taken, colliderPlakat5 is
		// switched off on each entry so the poster stays hidden.
		if( CurrentState == AdventureState.ItemSpawned )
		{
			AddGraphicsObjects( new ObserverCollider[] { ManagerScript.CurrentScene.Colliders[ FarmaConsts.Colliders.colliderPlakat5 ] } );
			AttachObject();
		}
		else
		{
			ManagerScript.CurrentScene.Colliders[ FarmaConsts.Colliders.colliderPlakat5 ].gameObject.SetActiveRecursively( false );
		}
	}

	[Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
	public void LeaveLocation( Location location )
	{
		DetachObject();
		CleanObject();
	}

}
