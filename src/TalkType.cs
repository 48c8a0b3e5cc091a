/*
 * Talk icons: an item's inventory frames name the talk icon it shows with, by its number.
 */
public enum TalkType
{
	Item14 = 14,
	Item19 = 19
}
