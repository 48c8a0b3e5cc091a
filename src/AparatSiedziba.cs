/*
 * An item whose state follows story triggers, starting with 11 as its single UI frame value.
 * Entering ItemMixed replaces that value with 25. It has no Use handlers, places nothing on entry,
 * and detaches and cleans on leave.
 */

/// <summary>
/// Aparat na Siedziba
/// </summary>
[AdventureItemAttribute(AdventureItemType.AparatSiedziba)]
public class AparatSiedziba : AdventureItem
{
    #region Episode 1
    public AparatSiedziba()
        : base(Location.PrzedSiedzibaBurmistrza, AdventureItemType.AparatSiedziba, ObjectType.Item, AdventureItemFlags.Default, new int[] { 11 })
    { }

    public AparatSiedziba(GameBinaryReader reader)
        : base(reader)
    { }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }
    #endregion

    #region Episode 2
    /// <summary>
    /// ItemMixed is reached on Verb_BurmistrzAparatUse from ItemSpawned or ItemNotSpawnedYet. An
    /// instance that never spawned also reaches it directly at the episode 3 start.
    /// </summary>
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_BurmistrzAparatUse, AdventureState.ItemMixed)]
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.Verb_BurmistrzAparatUse, AdventureState.ItemMixed)]
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode3, AdventureState.ItemMixed)]
    public void ItemAllowedTransitions(StateEventArgs args)
    {

    }
    #endregion

    #region Episode 3
    [State(AdventureState.ItemMixed, StateMode.Enter)]
    public void ItemMix(StateEventArgs args)
    {
        // Overwrites index 0 of the frame array given in the constructor, at the moment ItemMixed
        // is entered.
        UIFrames[0] = 25;
    }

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
