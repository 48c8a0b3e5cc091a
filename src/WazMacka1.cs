/// <summary>
/// Binds the Macka1 item type to the shared tentacle pickup logic in WazMackaBase, adding no state.
/// </summary>
[AdventureItem(AdventureItemType.Macka1)]
public class WazMacka1 : WazMackaBase
{
    public WazMacka1() : base(AdventureItemType.Macka1)
    {
       
    }

    public WazMacka1(GameBinaryReader reader) : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }
}
