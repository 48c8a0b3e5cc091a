/// <summary>
/// Binds the Macka5 item type to the shared tentacle pickup logic in WazMackaBase, adding no state.
/// </summary>
[AdventureItem(AdventureItemType.Macka5)]
public class WazMacka5 : WazMackaBase
{
    public WazMacka5() : base(AdventureItemType.Macka5)
    {
    }

    public WazMacka5(GameBinaryReader reader) : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }
}
