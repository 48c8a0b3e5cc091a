/*
 * Makes a banner in this room usable from episode 5 until Verb_WysypiskoReksioLastTalk finishes
 * it; Use while spawned plays baner_ask. On entering the room, InitItem picks which banner
 * colliders stay active. While spawned, only baner0 is registered and attached; in every other
 * state baner0 is switched off.
 */
using UnityEngine;

[AdventureItemAttribute(AdventureItemType.BannerSklepienie)]
public class BannerSklepienie : AdventureItem
{

	public BannerSklepienie()
		: base(Location.Sklepienie, AdventureItemType.BannerSklepienie, ObjectType.Item, AdventureItemFlags.CanHighlight)
    {

    }

	public BannerSklepienie(GameBinaryReader reader)
        : base(reader)
    {

    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }
	
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode5, AdventureState.ItemSpawned)]
	[Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_WysypiskoReksioLastTalk, AdventureState.ItemFinished)]
    public void ItemAllowedTransitions(StateEventArgs args)
    {
    }


    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void PerformVerb(VerbEventArgs args)
    {
		CutsceneScript.PlayCutsceneOnce(SklepienieConsts.Cutscenes.baner_ask);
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
        if (CurrentState == AdventureState.ItemSpawned)
        {
			// baner1 and baner2 are turned off so that only baner0 responds while the item is
			// usable.
			ManagerScript.CurrentScene.Colliders[SklepienieConsts.Colliders.baner1].gameObject.SetActiveRecursively(false);
			ManagerScript.CurrentScene.Colliders[SklepienieConsts.Colliders.baner2].gameObject.SetActiveRecursively(false);
			AddGraphicsObjects(new ObserverCollider[]{
				ManagerScript.CurrentScene.Colliders[SklepienieConsts.Colliders.baner0]
            });
			AttachObject();
		}
		else
		{
			// This branch covers ItemNotSpawnedYet as well as ItemFinished. baner1 and baner2 are
			// left as the scene has them.
			ManagerScript.CurrentScene.Colliders[SklepienieConsts.Colliders.baner0].gameObject.SetActiveRecursively(false);
		}
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        DetachObject();
        CleanObject();
    }
}
