/// <summary>
/// Binds the Macka6 item type to the shared tentacle pickup logic in WazMackaBase, adding no state.
/// </summary>
[AdventureItem(AdventureItemType.Macka6)]
public class WazMacka6 : WazMackaBase
{
    public WazMacka6() : base(AdventureItemType.Macka6)
    {
    }

    public WazMacka6(GameBinaryReader reader) : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }
}
