/*
 * Controls whether the barakowoz scene object is visible in the junkyard. Finishing the form task
 * spawns it, and obtaining the attachments finishes it. On each entry it is hidden in any state
 * other than ItemSpawned.
 */
using UnityEngine;

[AdventureItem(AdventureItemType.Barakowoz)]
public class Barakowoz : AdventureItem
{
	/// <summary>
	/// Looked up fresh from the scene on every entry.
	/// </summary>
	private GameObject barakowoz;

	#region Constructor
	public Barakowoz()
		: base(Location.Wysypisko, AdventureItemType.Barakowoz, ObjectType.Item, AdventureItemFlags.CanHighlight)
	{
	}

	public Barakowoz(GameBinaryReader reader)
		: base(reader)
	{
	}

	public override void Write(GameBinaryWriter writer)
	{
		//Tell the super class to write
		base.Write(writer);
	}
	#endregion

	#region Transitions
	/// <summary>
	/// Visible only between Verb_E2_FormularzKitTask_Done and Verb_E2_ZdobylemZalaczniki.
	/// </summary>
	[Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.Verb_E2_FormularzKitTask_Done, AdventureState.ItemSpawned)]
	[Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_E2_ZdobylemZalaczniki, AdventureState.ItemFinished)]
	public void ItemAllowedTransitions(StateEventArgs args)
	{
	}
	#endregion

	#region Verbs
	[Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
	public void EnterLocation(Location location)
	{
		// Ignores entries into other locations, so the SceneObjects lookup only runs in this
		// item's own scene.
		if (location == ItemLocation)
		{
			InitItem();
		}
	}

	private void InitItem()
	{
		barakowoz = ManagerScript.CurrentScene.SceneObjects[WysypiskoConsts.Objects.barakowoz];

		// Before spawning and after finishing, the whole object tree is deactivated.
		if (this.CurrentState == AdventureState.ItemNotSpawnedYet || this.CurrentState == AdventureState.ItemFinished)
		{
			barakowoz.SetActiveRecursively(false);
		}
		else
		{
		}
	}

	[Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
	public void LeaveLocation(Location location)
	{
		DetachObject();
		CleanObject();
	}
	#endregion 


	#region StateEvents
	#endregion

	#region EventHandlers
	#endregion 
}
