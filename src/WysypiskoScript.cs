/// <summary>
/// The junkyard scene. The scene sets AresztowanieRuchuOporu in the variant where the guards
/// arrest the resistance; the guards and Alfredo read it on entry.
/// </summary>
public class WysypiskoScript : BaseAdventureScene
{
	public bool AresztowanieRuchuOporu;
}
