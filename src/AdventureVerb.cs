/*
 * Verbs that AdventureManager runs on adventure items.
 */
public enum AdventureVerb
{
	EnterLocation,
	InventoryUseWith,
	LeaveLocation,
	Use,
	UseWith,
}
