/// <summary>
/// Reksio the dog, the hero of the mole's cellar and the locations he reaches alone.
/// </summary>
[AdventureItem(AdventureItemType.Reksio)]
public class Reksio : HeroBase
{
	public Reksio()
		: base(AdventureItemType.Reksio)
	{
	}

	public Reksio(GameBinaryReader reader)
		: base(reader)
	{
	}
}
