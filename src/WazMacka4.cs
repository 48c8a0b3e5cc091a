/// <summary>
/// Binds the Macka4 item type to the shared tentacle pickup logic in WazMackaBase, adding no state.
/// </summary>
[AdventureItem(AdventureItemType.Macka4)]
public class WazMacka4 : WazMackaBase
{
    public WazMacka4() : base(AdventureItemType.Macka4)
    {
    }

    public WazMacka4(GameBinaryReader reader) : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }
}
