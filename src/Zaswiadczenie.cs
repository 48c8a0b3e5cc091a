/// <summary>
/// Vaccination certificate item at the prison, spawned when episode 2 starts and saved with only
/// the base data.
/// </summary>
[AdventureItemAttribute(AdventureItemType.ZaswiadczenieOSzczepieniu)]
public class Zaswiadczenie : AdventureItem
{
    public Zaswiadczenie()
        : base(Location.Wiezienie, AdventureItemType.ZaswiadczenieOSzczepieniu, ObjectType.Item, 
            AdventureItemFlags.Default, new int[]{9})
	{
	}

    public Zaswiadczenie(GameBinaryReader reader)
        : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]
    public void AvailableTransitions(StateEventArgs args)
    {
    }
 
    /// <summary>
    /// Entering sets nothing up for this item, while leaving still detaches and cleans it.
    /// </summary>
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
}
