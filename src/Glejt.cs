/*
 * An item that moves from ItemNotSpawnedYet to ItemSpawned at the episode 2 start and has no other
 * transition or Use handler. It builds nothing on entry and detaches and cleans on leave.
 */

/// <summary>
/// Itemek glejtu na Siedziba
/// </summary>
[AdventureItemAttribute(AdventureItemType.Glejt)]
public class Glejt : AdventureItem
{
    #region Episode 1
    /// <summary>
    /// A single UI frame value of 23 with default flags.
    /// </summary>
    public Glejt()
        : base(Location.PrzedSiedzibaBurmistrza, AdventureItemType.Glejt, ObjectType.Item, AdventureItemFlags.Default, new int[] { 23 })
    { }

    public Glejt(GameBinaryReader reader)
        : base(reader)
    { }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }
    #endregion

    #region Episode 2
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]
    public void ItemAllowedTransitions(StateEventArgs args)
    {

    }
    #endregion

    #region Common/Adventure Item functions
    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location)
    {
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        DetachObject();
        CleanObject();
    }
    #endregion
}
