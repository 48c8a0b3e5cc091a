/*
 * Runs the bat on the farm as a state-driven item. It spawns on StartEpisode2, becomes ready on
 * Verb_SantiagoTalk1, is taken on Verb_BatFarmaUse and finishes on Verb_RynekWedkaHaczykMix. Every
 * verb is refused except Use in the ready state, which plays the take cutscene. Entering a
 * location attaches the bat collider while the bat is spawned or ready and switches it off
 * otherwise. Leaving detaches it again.
 */
using UnityEngine;

[AdventureItem(AdventureItemType.BatFarma)]
public class BatFarma : AdventureItem
{
	public BatFarma() : base(Location.Farma, AdventureItemType.BatFarma, ObjectType.Item, AdventureItemFlags.CanHighlight, 22 )
	{
	}

	public BatFarma(GameBinaryReader reader) : base(reader) { }


	public override void Write( GameBinaryWriter writer )
	{
		base.Write( writer );
	}

	[Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_SantiagoTalk1, AdventureState.ItemReady)]
	[Trigger(AdventureState.ItemReady, AdventureTrigger.Verb_BatFarmaUse, AdventureState.ItemTaken)]
	[Trigger(AdventureState.ItemTaken, AdventureTrigger.Verb_RynekWedkaHaczykMix, AdventureState.ItemFinished)]
	[Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]
	public void AvailableTransitions( StateEventArgs args )
	{

	}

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
		CutsceneScript.PlayCutsceneOnce( GlobalCutscenes.KretesNoCanDo );
	}

	[Verb(AdventureVerb.UseWith, AdventureState.ItemReady)]
	public void Ready_UseWith( VerbEventArgs args )
	{
		CutsceneScript.PlayCutsceneOnce( GlobalCutscenes.KretesNoCanDo );
	}

	[Verb(AdventureVerb.Use, AdventureState.ItemReady)]
	public void Ready_Use( VerbEventArgs args )
	{
		// If the take cutscene returns BadSurface, the generic refusal cutscene plays instead.
		if( CutsceneScript.PlayCutsceneOnce( FarmaConsts.Cutscenes.bat_take ) == CutsceneStatus.BadSurface )
			CutsceneScript.PlayCutsceneOnce( GlobalCutscenes.KretesNoCanDo );
	}

	[Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
	public void EnterLocation( Location location )
	{
		InitItem();
	}

	private void InitItem()
	{
		// Only Spawned and Ready leave the bat on screen. After ItemTaken or ItemFinished,
		// colliderBat is switched off on every entry, so the bat stays gone when the player comes
		// back.
		if( CurrentState == AdventureState.ItemSpawned ||
			CurrentState == AdventureState.ItemReady )
		{
			AddGraphicsObjects( new ObserverCollider[] { ManagerScript.CurrentScene.Colliders[ FarmaConsts.Colliders.colliderBat ] } );
			AttachObject();
		}
		else
		{
			ManagerScript.CurrentScene.Colliders[ FarmaConsts.Colliders.colliderBat ].gameObject.SetActiveRecursively( false );
		}
	}

	[Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
	public void LeaveLocation( Location location )
	{
		DetachObject();
		CleanObject();
	}

}
