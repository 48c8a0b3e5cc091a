/// <summary>
/// Binds the Macka9 item type to the shared tentacle pickup logic in WazMackaBase, adding no state.
/// </summary>
[AdventureItem(AdventureItemType.Macka9)]
public class WazMacka9 : WazMackaBase
{
    public WazMacka9() : base(AdventureItemType.Macka9)
    {
    }

    public WazMacka9(GameBinaryReader reader) : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }
}
