/// <summary>
/// Binds the Macka8 item type to the shared tentacle pickup logic in WazMackaBase, adding no state.
/// </summary>
[AdventureItem(AdventureItemType.Macka8)]
public class WazMacka8 : WazMackaBase
{
    public WazMacka8() : base(AdventureItemType.Macka8)
    {
    }

    public WazMacka8(GameBinaryReader reader) : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }
}
