/*
 * Defines a siren item that StartEpisode2 spawns and StartEpisode3 finishes. While it is spawned,
 * both Use and UseWith play only the generic KretesNoCanDo cutscene. Entering the location caches
 * the collider's game object and, while the siren is spawned, registers and attaches it; in every
 * other state it deactivates it with its children. Leaving runs the usual detach and clean.
 */
using UnityEngine;

/// <summary>
/// Custom item class for  syren w Wysypisko.
/// </summary>
[AdventureItemAttribute(AdventureItemType.SyrenaWysypisko)]
public class SyrenaWysypisko : AdventureItem
{
	private GameObject syrena;

	/// <summary>
	/// Initializes a new instance of the <see cref="SyrenaWysypisko"/> class.
	/// </summary>
	public SyrenaWysypisko()
		: base(Location.Wysypisko, AdventureItemType.SyrenaWysypisko, ObjectType.Item, AdventureItemFlags.CanHighlight, new int[]{20})
	{
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="SyrenaWysypisko"/> class.
	/// </summary>
	/// <param name="reader">Reader.</param>
	public SyrenaWysypisko(GameBinaryReader reader)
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

	[Trigger(AdventureState.ItemSpawned, AdventureTrigger.StartEpisode3, AdventureState.ItemFinished)]
	[Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]
	public void Epsiode2(StateEventArgs args) {}

	[Verb(AdventureVerb.UseWith, AdventureState.ItemSpawned)]
	public void UseWith(AdventureItem item)
	{
		CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
	}

	[Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
	public void PerformVerb(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
	}

	[Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
	public void EnterLocation(Location location)
	{
		if(location == this.ItemLocation) InitItem();
	}

	private void InitItem()
	{
		this.syrena = ManagerScript.CurrentScene.Colliders[WysypiskoConsts.Colliders.syrena].gameObject;
		// Only a spawned siren gets its collider attached, so its Use and UseWith can be reached.
		// In every other state it is deactivated.
		if (CurrentState == AdventureState.ItemSpawned)
		{
			this.AddGraphicsObjects(new ObserverCollider[] { ManagerScript.CurrentScene.Colliders[WysypiskoConsts.Colliders.syrena] });
			this.AttachObject();
		}
		else
		{
			this.syrena.SetActiveRecursively(false);
		}
	}

	[Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
	public void LeaveLocation(Location location)
	{
		// Called in every state, also where InitItem attached nothing.
		DetachObject();
		CleanObject();
	}
	#endregion
}
