/// <summary>
/// Binds the Macka2 item type to the shared tentacle pickup logic in WazMackaBase, adding no state.
/// </summary>
[AdventureItem(AdventureItemType.Macka2)]
public class WazMacka2 : WazMackaBase
{
    public WazMacka2() : base(AdventureItemType.Macka2)
    {
    }

    public WazMacka2(GameBinaryReader reader) : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }
}
