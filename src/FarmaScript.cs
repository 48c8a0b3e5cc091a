/// <summary>
/// The farm scene; its doors are the scene's Doors from CollidersDoorStart on.
/// </summary>
public class FarmaScript : BaseAdventureScene
{
}
