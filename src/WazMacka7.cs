/// <summary>
/// Binds the Macka7 item type to the shared tentacle pickup logic in WazMackaBase, adding no state.
/// </summary>
[AdventureItem(AdventureItemType.Macka7)]
public class WazMacka7 : WazMackaBase
{
    public WazMacka7() : base(AdventureItemType.Macka7)
    {
    }

    public WazMacka7(GameBinaryReader reader) : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }
}
