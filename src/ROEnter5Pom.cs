/*
 * Tracks a sequence of entries through a chain of states and adds no graphics of its own; only
 * attaching and detaching happen on location changes. RODrzwi.Passage6 reads the chain: it refuses
 * during RO5Pom_FirstEnter and RO5Pom_SecondEnter and allows passage in every other state.
 */
using UnityEngine;

[AdventureItem(AdventureItemType.ROEnter5Pom)]
public class ROEnter5Pom : AdventureItem
{
    public ROEnter5Pom() :
        base(Location.RuchOporu, AdventureItemType.ROEnter5Pom, ObjectType.Item, AdventureItemFlags.Default, null)
    {
    }

    public ROEnter5Pom(GameBinaryReader reader) :
        base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

    /// <summary>
    /// In chain order: StartEpisode3 gives RO5Pom_FirstEnter, then FirstEnterDone, then
    /// Verb_E3_RuchOporuPojmany gives SecondEnter, then SecondEnterDone, then StartEpisode5 gives
    /// ThirdEnter, then ThirdEnterDone. The order of the attributes does not follow the chain.
    /// </summary>
    [Trigger(AdventureState.RO5Pom_SecondEnter, AdventureTrigger.Verb_RO5Pom_SecondEnterDone, AdventureState.RO5Pom_SecondEnterDone)]
    [Trigger(AdventureState.RO5Pom_FirstEnterDone, AdventureTrigger.Verb_E3_RuchOporuPojmany, AdventureState.RO5Pom_SecondEnter)]
    [Trigger(AdventureState.RO5Pom_FirstEnter, AdventureTrigger.Verb_RO5Pom_FirstEnterDone, AdventureState.RO5Pom_FirstEnterDone)]
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode3, AdventureState.RO5Pom_FirstEnter)]
    [Trigger(AdventureState.RO5Pom_ThirdEnter, AdventureTrigger.Verb_RO5Pom_ThirdEnterDone, AdventureState.RO5Pom_ThirdEnterDone)]
    [Trigger(AdventureState.RO5Pom_SecondEnterDone, AdventureTrigger.StartEpisode5, AdventureState.RO5Pom_ThirdEnter)]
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

    void InitItem()
    {
        AttachObject();
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        DetachObject();
        CleanObject();
    }
}
