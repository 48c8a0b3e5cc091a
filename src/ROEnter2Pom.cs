/*
 * Holds state for a one-time entry event and adds no graphics or Use handler of its own. It
 * becomes ItemSpawned on StartEpisode3 and ItemFinished on Verb_RO2Pom_FirstEnterDone. While it is
 * ItemSpawned, RODrzwi.Passage0 refuses with the pom2_enter_talk_1 cutscene.
 */
using UnityEngine;

[AdventureItem(AdventureItemType.ROEnter2Pom)]
public class ROEnter2Pom : AdventureItem
{
    public ROEnter2Pom() :
        base(Location.RuchOporu, AdventureItemType.ROEnter2Pom, ObjectType.Item, AdventureItemFlags.Default, null)
    {
    }

    public ROEnter2Pom(GameBinaryReader reader) :
        base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_RO2Pom_FirstEnterDone, AdventureState.ItemFinished)]
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode3, AdventureState.ItemSpawned)]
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
