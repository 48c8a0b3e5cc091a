/*
 * Models the wheel as an item in the basement that declares no triggers or state handlers. On
 * entering the location it checks ItemSpawned but sets up nothing, and leaving only detaches and
 * cleans it.
 */
using UnityEngine;

[AdventureItem(AdventureItemType.KoloPiwnica2)]
public class KoloPiwnica2 : AdventureItem {

  public KoloPiwnica2()
    : base(Location.PiwnicaKretesa2, AdventureItemType.KoloPiwnica2, ObjectType.Item, AdventureItemFlags.CanHighlight, null) {

  }
  /// <summary>
  /// The reader constructor restores the item from saved data, and Write adds nothing beyond the
  /// base fields.
  /// </summary>
  public KoloPiwnica2(GameBinaryReader reader)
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
    if (CurrentState == AdventureState.ItemSpawned) {
    }
  }
  [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
  public void LeaveLocation(Location location) {
    DetachObject();
    CleanObject();
  }
}
