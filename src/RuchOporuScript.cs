/// <summary>
/// The resistance hideout scene; its room doors are the first of the scene's Colliders.
/// </summary>
public class RuchOporuScript : BaseAdventureScene
{
}
