/// <summary>
/// Kretes the mole, the hero of most locations.
/// </summary>
[AdventureItem(AdventureItemType.Kretes)]
public class Kretes : HeroBase
{
	public Kretes()
		: base(AdventureItemType.Kretes)
	{
	}

	public Kretes(GameBinaryReader reader)
		: base(reader)
	{
	}
}
