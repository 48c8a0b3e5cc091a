/*
 * Manages an object that becomes usable once Verb_SejfOpen moves it to ItemReady; Use in that
 * state plays zdjecie_take. It is taken on Verb_ZdjecieXavieraTake, the same trigger that moves
 * Xavier to XavierTalk3 and the door to ItemState1.
 */
using UnityEngine;

[AdventureItemAttribute(AdventureItemType.ZdjecieSklepienie)]
public class ZdjecieSklepienie : AdventureItem
{

	public ZdjecieSklepienie()
		: base(Location.Sklepienie, AdventureItemType.ZdjecieSklepienie, ObjectType.Item, AdventureItemFlags.CanHighlight, new int[]{ 55 })
    {

    }

	public ZdjecieSklepienie(GameBinaryReader reader)
        : base(reader)
    {

    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }
	
	[Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_SejfOpen, AdventureState.ItemReady)]
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode5, AdventureState.ItemSpawned)]
	[Trigger(AdventureState.ItemReady, AdventureTrigger.Verb_ZdjecieXavieraTake, AdventureState.ItemTaken)]
    public void ItemAllowedTransitions(StateEventArgs args)
    {
    }

    [Verb(AdventureVerb.Use, AdventureState.ItemReady)]
    public void ZdjecieTake(VerbEventArgs args)
    {
		CutsceneScript.PlayCutsceneOnce(SklepienieConsts.Cutscenes.zdjecie_take);
    }
	
    /// <summary>
    /// The body is empty, so combining an item with this one plays nothing, while other items in
    /// this room play KretesNoCanDo.
    /// </summary>
    [Verb(AdventureVerb.UseWith, AdventureState.Any)]
    public void DontUseWith(VerbEventArgs args)
    {
    }

    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location)
    {
        if (location == ItemLocation)
        {
            InitItem();
        }
    }
	
    private void InitItem()
    {
        // ItemSpawned and ItemReady both register the zdjecie collider, and ItemReady also shows
        // sejfObject. In ItemTaken and ItemNotSpawnedYet nothing is set up, so the object has no
        // collider.
        if (CurrentState == AdventureState.ItemSpawned)
        {
            AddGraphicsObjects(new ObserverCollider[]{
                 ManagerScript.CurrentScene.Colliders[SklepienieConsts.Colliders.zdjecie]
            });
            AttachObject();
        }
        else if (CurrentState == AdventureState.ItemReady)
        {
			ManagerScript.CurrentScene.SceneObjects[SklepienieConsts.Objects.sejfObject].SetActiveRecursively(true);
            AddGraphicsObjects(new ObserverCollider[]{
                 ManagerScript.CurrentScene.Colliders[SklepienieConsts.Colliders.zdjecie]
            });
            AttachObject();
        }
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        DetachObject();
        CleanObject();
    }
}
