/// <summary>
/// Binds the Macka3 item type to the shared tentacle pickup logic in WazMackaBase, adding no state.
/// </summary>
[AdventureItem(AdventureItemType.Macka3)]
public class WazMacka3 : WazMackaBase
{
    public WazMacka3() : base(AdventureItemType.Macka3)
    {

    }

    public WazMacka3(GameBinaryReader reader) : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }
}
