/*
 * Keeps one barrel item in step across two scenes. In Wioska the barrel is a clickable collider
 * only while the state is ItemSpawned. In GrotaWeza two scene objects, beczka3Slon and
 * blokerBeczka3, are hidden in ItemSpawned, ItemTaken and ItemFinished, and stay as loaded in
 * ItemUsed. The state moves from ItemSpawned to ItemTaken on Verb_BeczkaWioskaTake, to ItemUsed on
 * Verb_BeczkaWioskaUse, and to ItemFinished on Verb_SlonGrotaUse. EnterLocation chooses the scene
 * branch, and LeaveLocation drops every cached reference.
 */
using UnityEngine;

[AdventureItem(AdventureItemType.BeczkaWisoka)]
public class BeczkaWioska : AdventureItem
{
	/// <summary>
	/// The village object is looked up again on each entry to Wioska. The other two fields are
	/// looked up on each entry to GrotaWeza.
	/// </summary>
	private GameObject beczka;
	private GameObject beczkaSlon;
	private GameObject beczkaSlonBloker;

	public BeczkaWioska() : base(Location.Wioska, AdventureItemType.BeczkaWisoka, ObjectType.Item, AdventureItemFlags.CanHighlight, new int[]{44})
	{
	}
	
	public BeczkaWioska(GameBinaryReader reader) : base (reader)
	{}

	public override void Write(GameBinaryWriter writer)
	{
		base.Write(writer);
	}

    [Trigger(AdventureState.ItemUsed, AdventureTrigger.Verb_SlonGrotaUse, AdventureState.ItemFinished)]
    [Trigger(AdventureState.ItemTaken, AdventureTrigger.Verb_BeczkaWioskaUse, AdventureState.ItemUsed)]
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode4, AdventureState.ItemSpawned)]
    public void ItemAllowedTransitions (StateEventArgs args)
    {
    }

	[Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_BeczkaWioskaTake, AdventureState.ItemTaken)]
	public void TakeBeczka(StateEventArgs args)
	{
	}
	
	[Verb (AdventureVerb.Use, AdventureState.ItemSpawned)]
	public void PerformVerb(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(WioskaConsts.Cutscenes.beczka_take);	
	}

   	[Verb (AdventureVerb.EnterLocation, AdventureState.Any)]
	public void EnterLocation (Location location)
	{
		// ItemLocation is tested first and GrotaWeza second. Any other location leaves every scene
		// object untouched.
		if(location == ItemLocation)
		{
			InitItemWioska();
		}
		else if (location == Location.GrotaWeza)
		{
			InitItemGrota();
		}
	}
	
	private void InitItemWioska()
	{
        beczka=ManagerScript.CurrentScene.Colliders[WioskaConsts.Colliders.beczka].gameObject;
		// Only ItemSpawned registers the collider and attaches. Every later state hides the
		// barrel. ItemNotSpawnedYet matches no case and leaves the object as loaded.
		switch(CurrentState)
		{
			case AdventureState.ItemSpawned:
				AddGraphicsObjects(new ObserverCollider[]{ManagerScript.CurrentScene.Colliders[WioskaConsts.Colliders.beczka]});
				AttachObject();
                break;
			case AdventureState.ItemTaken:
                beczka.SetActiveRecursively(false);
                break;
			case AdventureState.ItemUsed:
                beczka.SetActiveRecursively(false);
                break;
			case AdventureState.ItemFinished:
                beczka.SetActiveRecursively(false);
				break;
		}
	}
	
	private void InitItemGrota()
	{
		beczkaSlon=ManagerScript.CurrentScene.SceneObjects[GrotaWezaConsts.Objects.beczka3Slon];
		beczkaSlonBloker=ManagerScript.CurrentScene.SceneObjects[GrotaWezaConsts.Objects.blokerBeczka3];
		
		// ItemUsed is the one listed state that leaves both objects visible: after
		// Verb_BeczkaWioskaUse and before Verb_SlonGrotaUse. ItemNotSpawnedYet matches no case
		// either.
		switch(CurrentState)
		{
			case AdventureState.ItemSpawned:
                beczkaSlon.SetActiveRecursively(false);
                beczkaSlonBloker.SetActiveRecursively(false);
                break;
			case AdventureState.ItemTaken:
                beczkaSlon.SetActiveRecursively(false);
                beczkaSlonBloker.SetActiveRecursively(false);
                break;
			case AdventureState.ItemUsed:
				break;
			case AdventureState.ItemFinished:
                beczkaSlon.SetActiveRecursively(false);
                beczkaSlonBloker.SetActiveRecursively(false);
				break;
		}
	}

	[Verb (AdventureVerb.LeaveLocation, AdventureState.Any)]
	public void LeaveLocation (Location location)
	{
		// This handler runs on leaving any location, so references from either scene are cleared
		// before the next scene looks up its own.
		beczka=null;
		beczkaSlon=null;
		beczkaSlonBloker=null;
        DetachObject();
        CleanObject();
	}
}
