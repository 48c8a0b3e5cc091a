/*
 * Tracks an item that is spawned by the start of either episode 2 or episode 3, so a game that
 * starts at episode 3 still reaches ItemSpawned. Verb_E3_SpotkacRuchuOporuTask_Start finishes it.
 * It answers no Use or UseWith verbs. Its only work is to hide the Stragan scene object's renderer
 * on entry when IsActive is false.
 */
using UnityEngine;

[AdventureItem(AdventureItemType.StraganPSB)]
public class StraganPSB : AdventureItem
{
    public StraganPSB() : base(Location.PrzedSiedzibaBurmistrza, AdventureItemType.StraganPSB, ObjectType.Item, AdventureItemFlags.CanHighlight)
    {
    }

    public StraganPSB(GameBinaryReader reader) : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

    /***************************************************
     *************** TRIGGERS **************************
     ***************************************************/
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode3, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_E3_SpotkacRuchuOporuTask_Start, AdventureState.ItemFinished)]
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
        // Nothing here turns the renderer back on. When IsActive is true, the renderer keeps
        // whatever state the scene loaded with.
        if (!IsActive)
        {
            // Only the renderer is turned off; the Stragan collider in PSBConsts.Colliders is not
            // touched here.
            ManagerScript.CurrentScene.SceneObjects[PSBConsts.Objects.Stragan].renderer.enabled = false;
        }
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        DetachObject();
        CleanObject();
    }
}
