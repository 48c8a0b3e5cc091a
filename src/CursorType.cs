/// <summary>
/// The cursor shown over what the pointer is on.
/// </summary>
public enum CursorType
{
	Normal,
	Walk,
	Talk,
	Item
}
