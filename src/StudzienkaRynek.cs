/*
 * Drain on the square that spawns on Verb_FernandoTalk4 rather than at an episode start, and
 * finishes on Verb_E2_LegitymacjaTask_Done. While it is spawned, Use plays its talk cutscene and
 * UseWith checks the item offered. The collider's GameObject is resolved on entry, then hidden in
 * any other state or when the item finishes inside the square.
 */
using UnityEngine;

[AdventureItem(AdventureItemType.Studzienka)]
public class StudzienkaRynek : AdventureItem
{
    GameObject studzienka;
   

	#region Ctor
    public StudzienkaRynek() : base(Location.Rynek, AdventureItemType.Studzienka, ObjectType.Item, AdventureItemFlags.CanHighlight, null) { }
    public StudzienkaRynek(GameBinaryReader reader) : base(reader) { }
	#endregion

	#region Writer
	public override void Write(GameBinaryWriter writer)
	{
		base.Write(writer);
	}
	#endregion
	
	#region Trigger
	
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.Verb_FernandoTalk4, AdventureState.ItemSpawned)]
	public void SetStudzienka(StateEventArgs args){}
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_E2_LegitymacjaTask_Done, AdventureState.ItemFinished)]
    public void ItemAllowedTransitions(StateEventArgs args) { }
	#endregion
	
	#region State
	[State(AdventureState.ItemFinished, StateMode.Enter)]
	public void ItemTaken(StateEventArgs args)
	{
        // studzienka is set only by InitItem, so this hide runs only while the square is loaded.
        // Otherwise the next entry hides the drain through the non-spawned branch.
        if (AdventureManager.Instance.CurrentLocation == Location.Rynek)
            studzienka.SetActiveRecursively(false);
	}
	#endregion
	
	#region Verbs
	[Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
	public void PerformVerb(VerbEventArgs args)
	{
        CutsceneScript.PlayCutsceneOnce(RynekConsts.Cutscenes.epizod2_studzienka_talk_1);
	}

    [Verb(AdventureVerb.UseWith, AdventureState.ItemSpawned)]
    public void LowiLegitymacje(VerbEventArgs args)
    {
        // Both tests must pass: the item used must be Haczyk, and Haczyk must be in ItemReady.
        // Example: Haczyk in any other state, or any other item, falls through to KretesNoCanDo.
        if (args.UseWith.Item == AdventureItemType.Haczyk && ManagerScript.CheckItemState(AdventureItemType.Haczyk, AdventureState.ItemReady))
        {
            CutsceneScript.PlayCutsceneOnce(RynekConsts.Cutscenes.epizod2_studzienka_useWedka_1);
        }
        else
        {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
        }
    }
	#endregion
	
	#region Location
	[Verb( AdventureVerb.EnterLocation, AdventureState.Any )]
	public void EnterLocation( Location location )
	{
		if( location == ItemLocation )
			InitItem();
	}
	
	private void InitItem()
	{
        studzienka = ManagerScript.CurrentScene.Colliders[RynekConsts.Colliders.studzienka].gameObject;
        if (CurrentState == AdventureState.ItemSpawned)
        {
            AddGraphicsObjects(new ObserverCollider[] { ManagerScript.CurrentScene.Colliders[RynekConsts.Colliders.studzienka] });
            AttachObject();
        }
        else
        {
            studzienka.SetActiveRecursively(false);
        }
	}
	
	[Verb( AdventureVerb.LeaveLocation, AdventureState.Any )]
	public void LeaveLocation( Location location )
	{
		DetachObject();
		CleanObject();
	}
	#endregion
}
