/// <summary>
/// The rats' nest scene; its doors are the scene's Doors from CollidersDoorStart on.
/// </summary>
public class GniazdoSzczurow : BaseAdventureScene
{
}
