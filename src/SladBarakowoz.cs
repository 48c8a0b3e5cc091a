/*
 * Manages one item collider in Wysypisko that spawns on Verb_E2_ZdobylemZalaczniki and finishes on
 * StartEpisode3. Entering the location runs InitItem, which looks up the collider and handles it
 * by saved state: it hides it, registers it as a usable graphic, or moves it to layer 11. While
 * the item is spawned, Use plays the slady_barakowozu cutscene once. Leaving the location detaches
 * and cleans the item, so every new entry must go through InitItem again.
 */
using UnityEngine;

/// <summary>
/// Custom item class for slad Barakowoz.
/// </summary>
[AdventureItemAttribute(AdventureItemType.SladBarakowoz)]
public class SladBarakowoz : AdventureItem
{
	private GameObject sladBarakowozu;

	/// <summary>
	/// Initializes a new instance of the <see cref="SladBarakowoz"/> class.
	/// </summary>
	public SladBarakowoz()
		: base(Location.Wysypisko, AdventureItemType.SladBarakowoz, ObjectType.Item, AdventureItemFlags.CanHighlight, null)
	{
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="SladBarakowoz"/> class.
	/// </summary>
	/// <param name="reader">Reader.</param>
	public SladBarakowoz(GameBinaryReader reader)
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
	/// Read as a state move: from ItemNotSpawnedYet to ItemSpawned when Verb_E2_ZdobylemZalaczniki
	/// fires. The work is in the attribute, not the body.
	/// </summary>
	[Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.Verb_E2_ZdobylemZalaczniki, AdventureState.ItemSpawned)]
	public void ItemAllowedTransitions(StateEventArgs args) {}

	/// <summary>
	/// After StartEpisode3 the item is ItemFinished, so the next InitItem takes its final else
	/// branch.
	/// </summary>
	[Trigger(AdventureState.ItemSpawned, AdventureTrigger.StartEpisode3, AdventureState.ItemFinished)]
	public void SladUsed(StateEventArgs args)
	{
	}


	[Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
	public void SladUse(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(WysypiskoConsts.Cutscenes.slady_barakowozu);
	}

	[Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
	public void EnterLocation(Location location)
	{
		if(location == this.ItemLocation) InitItem();
	}

	private void InitItem()
	{
		this.sladBarakowozu = ManagerScript.CurrentScene.Colliders[WysypiskoConsts.Colliders.sladBarakowozu].gameObject;
		// There are three cases. ItemNotSpawnedYet deactivates the whole hierarchy. ItemSpawned
		// registers and attaches the collider. Any other state, such as ItemFinished, does not
		// deactivate it and only sets layer 11 on its transform.
		if(this.CurrentState == AdventureState.ItemNotSpawnedYet)
		{
			this.sladBarakowozu.SetActiveRecursively(false);
		}
		else if(this.CurrentState == AdventureState.ItemSpawned)
		{
			this.AddGraphicsObjects(new ObserverCollider[]{ManagerScript.CurrentScene.Colliders[WysypiskoConsts.Colliders.sladBarakowozu]});
			AttachObject();
		}
		else
		{
			SetLayer(ManagerScript.CurrentScene.Colliders[WysypiskoConsts.Colliders.sladBarakowozu].transform, 11);
		}
	}

	[Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
	public void LeaveLocation(Location location)
	{
		// Runs in every state, including states where InitItem attached nothing.
		DetachObject();
		CleanObject();
	}

	#endregion
}
