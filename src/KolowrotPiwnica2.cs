/*
 * Models the winch as an item placed in the basement that reacts only to entering and leaving its
 * location. With no triggers declared, it never changes state in this code and registers no
 * colliders. Leaving detaches and cleans it.
 */
using UnityEngine;

[AdventureItem(AdventureItemType.KolowrotPiwnica2)]
public class KolowrotPiwnica2 : AdventureItem {
  public KolowrotPiwnica2()
    : base(Location.PiwnicaKretesa2, AdventureItemType.KolowrotPiwnica2, ObjectType.Item, AdventureItemFlags.CanHighlight, null) {

  }
  /// <summary>
  /// The reader constructor restores the item from saved data, and Write adds nothing beyond the
  /// base fields.
  /// </summary>
  public KolowrotPiwnica2(GameBinaryReader reader)
    : base(reader) {
  }
  public override void Write(GameBinaryWriter writer) {
    base.Write(writer);
  }

  [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
  public void EnterLocation(Location location) {
    if (location == this.ItemLocation) {
      InitItem();
    }
  }
  private void InitItem() {
  }
  [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
  public void LeaveLocation(Location location) {
    DetachObject();
    CleanObject();
  }
}
