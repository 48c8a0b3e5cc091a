/*
 * Handles two colliders in Wysypisko that are shown from StartEpisode2 until Verb_SladyStopUse
 * finishes the item. Entering the location caches both game objects. While the item is spawned,
 * both are registered as one usable graphic; in any other state both are hidden. Using either
 * collider plays a cutscene chosen by that collider's offset from sladStop1. The finishing trigger
 * hides both objects through the cached fields, which are set only while the location is loaded.
 */
using UnityEngine;

/// <summary>
/// Custom item class for slady stop.
/// </summary>
[AdventureItemAttribute(AdventureItemType.SladyStop)]
public class SladyStop : AdventureItem
{
	private GameObject slad1;
	private GameObject slad2;

	/// <summary>
	/// Initializes a new instance of the <see cref="SladyStop"/> class.
	/// </summary>
	public SladyStop()
		: base(Location.Wysypisko, AdventureItemType.SladyStop, ObjectType.Item, AdventureItemFlags.CanHighlight, null)
	{
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="SladyStop"/> class.
	/// </summary>
	/// <param name="reader">Reader.</param>
	public SladyStop(GameBinaryReader reader)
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

	[Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_SladyStopUse, AdventureState.ItemFinished)]
	public void SladUsed(StateEventArgs args)
	{
		// Detaches before hiding, so the hidden objects are no longer attached to the item.
		DetachObject();
		this.slad1.SetActiveRecursively(false);
		this.slad2.SetActiveRecursively(false);
	}


	[Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
	public void SladUse(VerbEventArgs args)
	{
		// Finds the clicked collider's offset from sladStop1 in the scene collider array. Example:
		// the collider at index sladStop1 gives 0 and plays slady_stop_1; the next index gives 1
		// and plays slady_stop_1 + 1. This requires the two colliders and the two cutscene ids to
		// be consecutive.
		int act = System.Array.IndexOf(ManagerScript.CurrentScene.Colliders, args.Source) - WysypiskoConsts.Colliders.sladStop1;
		CutsceneScript.PlayCutsceneOnce(WysypiskoConsts.Cutscenes.slady_stop_1 + act);
	}

	[Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
	public void EnterLocation(Location location)
	{
		if(location == this.ItemLocation) InitItem();
	}

	private void InitItem()
	{
		this.slad1 = ManagerScript.CurrentScene.Colliders[WysypiskoConsts.Colliders.sladStop1].gameObject;
		this.slad2 = ManagerScript.CurrentScene.Colliders[WysypiskoConsts.Colliders.sladStop2].gameObject;
		// Only ItemSpawned shows the objects. Both ItemNotSpawnedYet and ItemFinished hide them.
		if(this.CurrentState == AdventureState.ItemSpawned)
		{
			this.AddGraphicsObjects(new ObserverCollider[]{ManagerScript.CurrentScene.Colliders[WysypiskoConsts.Colliders.sladStop1], ManagerScript.CurrentScene.Colliders[WysypiskoConsts.Colliders.sladStop2]});
			AttachObject();
		}
		else
		{
			this.slad1.SetActiveRecursively(false);
			this.slad2.SetActiveRecursively(false);
		}
	}

	[Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
	public void LeaveLocation(Location location)
	{
		DetachObject();
		// Cleared so the item keeps no scene objects after the player leaves.
		this.slad1 = null;
		this.slad2 = null;
		CleanObject();
	}

	public override bool IsHintObjectVisible (ObserverCollider collider)
	{
		// A hint shows only when the object is active and its layer is outside the 4096 layer mask.
		// Objects hidden with SetActiveRecursively(false) therefore get no hint.
		return collider.gameObject.active && 
				((1 << collider.gameObject.layer) & 4096) == 0;
	}

	#endregion
}
