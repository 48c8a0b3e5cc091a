/*
 * Exit point of the farm, placed in Location.Wysypisko and spawned by either StartEpisode2 or
 * StartEpisode3. Using it plays kretes_exit, except in episode 2 while the farm task is not done
 * and fewer than 10 potatoes have been taken; then cutExitBez10 plays. Its collider is attached on
 * every location entry whatever the state.
 */
using UnityEngine;

[AdventureItem(AdventureItemType.EnterFarma)]
public class EnterFarma : AdventureItem
{
	public EnterFarma()
		: base(Location.Wysypisko, AdventureItemType.EnterFarma, ObjectType.Item, AdventureItemFlags.CanHighlight )
	{
		HintGizmo = AdventureManager.HintDoors;
	}

	public EnterFarma(GameBinaryReader reader) : base(reader) { }

	public override void Write( GameBinaryWriter writer )
	{
		base.Write( writer );
	}

	[Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]
	[Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode3, AdventureState.ItemSpawned)]
	public void ItemAllowedTransitions( StateEventArgs args )
	{
	}

	[Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
	public void ItemReady( VerbEventArgs args )
	{
		// All three conditions must hold. In episode 2, with 9 potatoes and Verb_E2_FarmaTask_Done
		// not enabled, cutExitBez10 plays. Reaching 10 potatoes, having the trigger enabled, or
		// being in episode 3 lets kretes_exit play.
		if( ManagerScript.CurrentEpisode == Episode.Episode2 &&
			!ManagerScript.TriggerEnabled(AdventureTrigger.Verb_E2_FarmaTask_Done) &&
			ManagerScript.GetAdventureObject<Bataty>( AdventureItemType.Bataty ).IleBatatow < 10 )
		{
			CutsceneScript.PlayCutsceneOnce( FarmaConsts.Cutscenes.cutExitBez10 );
		}
		else
		{
			CutsceneScript.PlayCutsceneOnce( FarmaConsts.Cutscenes.kretes_exit );
		}
	}

	[Verb(AdventureVerb.UseWith, AdventureState.Any)]
	public void ItemReadyUseWith( VerbEventArgs args )
	{
		CutsceneScript.PlayCutsceneOnce( GlobalCutscenes.KretesNoCanDo );
	}

	[Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
	public void EnterLocation( Location location )
	{
		InitItem();
	}

	private void InitItem()
	{
		AddGraphicsObjects( new ObserverCollider[] { ManagerScript.CurrentScene.Colliders[FarmaConsts.Colliders.enter_farma] } );
		AttachObject();
	}

	[Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
	public void LeaveLocation( Location location )
	{
		DetachObject();
		CleanObject();
	}
}
