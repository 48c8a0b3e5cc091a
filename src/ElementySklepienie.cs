/*
 * Shows one of two versions of an object in this room. ukladankaZlozona appears once the state is
 * ItemFinished, reached through ItemSpawned on StartEpisode5, ItemReady on
 * Verb_SklepienieFirstEnter and ItemFinished on Verb_SejfOpen. ukladanka appears in every earlier
 * state, including before episode 5. No collider is registered, so the item has no handlers to
 * click.
 */
using UnityEngine;

[AdventureItemAttribute(AdventureItemType.ElementySklepienie)]
public class ElementySklepienie : AdventureItem
{

	public ElementySklepienie()
		: base(Location.Sklepienie, AdventureItemType.ElementySklepienie, ObjectType.Item, AdventureItemFlags.CanHighlight)
    {

    }

	public ElementySklepienie(GameBinaryReader reader)
        : base(reader)
    {

    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

	[Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode5, AdventureState.ItemSpawned)]
	[Trigger(AdventureState.ItemReady, AdventureTrigger.Verb_SejfOpen, AdventureState.ItemFinished)]
	[Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_SklepienieFirstEnter, AdventureState.ItemReady)]
    public void ItemAllowedTransitions(StateEventArgs args)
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
        // Only the chosen object is activated; the other is left as the scene has it.
        if (CurrentState == AdventureState.ItemFinished)
        {
            ManagerScript.CurrentScene.SceneObjects[SklepienieConsts.Objects.ukladankaZlozona].SetActiveRecursively(true);
        }
        else
        {
            ManagerScript.CurrentScene.SceneObjects[SklepienieConsts.Objects.ukladanka].SetActiveRecursively(true);
        }
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        DetachObject();
        CleanObject();
    }
}
