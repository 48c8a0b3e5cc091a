/*
 * Handles all farm doors through one item whose graphics are the door colliders listed by the
 * FarmaScript scene. On entering the farm in the spawned state, it copies those colliders and
 * builds a map from collider to door description. Use then looks up the clicked collider, requires
 * the hero to stand on that door's walk surface and plays the door's cutscene. For the door_7_17
 * and door_8_2 cutscenes, cutSantiagoStop plays instead while Santiago is in NPCSpawned.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[AdventureItem(AdventureItemType.DrzwiFarma)]
public class FarmaDoors : AdventureItem
{
	/// <summary>
	/// Rebuilt on each entry into the farm and filled only in ItemSpawned, which is also the only
	/// state whose Use handler reads it.
	/// </summary>
	private Dictionary<ObserverCollider, DoorDescription> doors;

	public FarmaDoors()
		: base(Location.Farma, AdventureItemType.DrzwiFarma, ObjectType.Item, AdventureItemFlags.CanHighlight|AdventureItemFlags.EnableByLayer )
	{
		HintGizmo = AdventureManager.HintDoors;
	}

	public FarmaDoors(GameBinaryReader reader)
		: base(reader) { }

	[Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]
	public void AvailableTransitions( StateEventArgs args )
	{
		 
	}

	[Verb(AdventureVerb.UseWith, AdventureState.ItemSpawned)]
	public void Spawned_UseWith( VerbEventArgs args )
	{
		CutsceneScript.PlayCutsceneOnce( GlobalCutscenes.KretesNoCanDo );
	}

	[Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
	public void Spawned_Use( VerbEventArgs args )
	{
		DoorDescription door;
		// An unknown collider or a hero on a different walker both end in the refusal cutscene.
		if( doors.TryGetValue( args.Source, out door ) &&
			ManagerScript.CurrentHero.CurrentWalker == ManagerScript.CurrentScene.Walkers[ door.WalkSurfaceId ] )
		{
			if( (door.CutsceneId == FarmaConsts.Cutscenes.door_7_17 ||	// wyjście z chaty
				 door.CutsceneId == FarmaConsts.Cutscenes.door_8_2)		// wyjście z magazynka
				&&
				ManagerScript.CheckItemState( AdventureItemType.Santiago, AdventureState.NPCSpawned ) )
			{
				CutsceneScript.PlayCutsceneOnce( FarmaConsts.Cutscenes.cutSantiagoStop );
			}
			else
				CutsceneScript.PlayCutsceneOnce( door.CutsceneId );
		}
		else
			CutsceneScript.PlayCutsceneOnce( GlobalCutscenes.KretesNoCanDo );
	}

	[Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
	public void EnterLocation( Location location )
	{
		if( location == ItemLocation )
		{
			InitItem();
		}
	}

	private void InitItem()
	{
		if( CurrentState == AdventureState.ItemSpawned )
		{
			// The casts assume the current scene is a FarmaScript. Its door colliders must sit
			// consecutively from CollidersDoorStart, one for each entry in Doors.
			ObserverCollider[] colliders = new ObserverCollider[ ( ManagerScript.CurrentScene as FarmaScript).Doors.Length ];
			Array.Copy( ManagerScript.CurrentScene.Colliders, ( ManagerScript.CurrentScene as FarmaScript).CollidersDoorStart, colliders, 0, ( ManagerScript.CurrentScene as FarmaScript).Doors.Length );

			AddGraphicsObjects( colliders );

			doors = new Dictionary<ObserverCollider, DoorDescription>();
			foreach (DoorDescription door in ( ManagerScript.CurrentScene as FarmaScript).Doors)
			{
				// Dictionary.Add throws on a repeated key, so every door needs its own
				// DoorCollider.
				doors.Add(door.DoorCollider, door);
			}

			AttachObject();
		}
		else
		{
			EnableItem(false);
		}
	}

	[Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
	public void LeaveLocation( Location location )
	{
		DetachObject();
		CleanObject();
	}
}
