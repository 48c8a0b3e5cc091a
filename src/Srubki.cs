/*
 * The screws Reksio carries for Lucinda's attachments. He has enough of them once the sorting
 * task, which pays in screws, is done.
 */
using UnityEngine;

[AdventureItem(AdventureItemType.Srubki)]
public class Srubki : AdventureItem
{
	public Srubki()
		: base(Location.Sortownia, AdventureItemType.Srubki, ObjectType.Item, AdventureItemFlags.CanHighlight)
	{
	}

	public Srubki(GameBinaryReader reader)
		: base(reader)
	{
	}

	public override void Write(GameBinaryWriter writer)
	{
		base.Write(writer);
	}

	public bool SrubekStyknie
	{
		get { return ManagerScript.TriggerEnabled(AdventureTrigger.Verb_E2_SortowanieTask_Done); }
	}
}
