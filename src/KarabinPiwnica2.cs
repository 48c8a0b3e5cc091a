/*
 * Lets the rifle in the basement be clicked to play its one cutscene. The rifle spawns at the
 * start of episode two and, by the triggers declared here, never leaves ItemSpawned. Its collider
 * is registered on every entry, whatever the state.
 */
using UnityEngine;

[AdventureItem(AdventureItemType.KarabinPiwnica2)]
public class KarabinPiwnica2 : AdventureItem {
  public KarabinPiwnica2()
    : base(Location.PiwnicaKretesa2, AdventureItemType.KarabinPiwnica2, ObjectType.Item, AdventureItemFlags.CanHighlight, null) {

  }
  public KarabinPiwnica2(GameBinaryReader reader)
    : base(reader) {
  }
  public override void Write(GameBinaryWriter writer) {
    base.Write(writer);
  }
  /// <summary>
  /// The empty body only carries the spawn transition.
  /// </summary>
  [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]
  public void Epsiode2(StateEventArgs args) {

  }
  /// <summary>
  /// Use answers only in ItemSpawned. In ItemNotSpawnedYet the collider is still attached, but
  /// clicking it has no handler here.
  /// </summary>
  [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
  public void Use(VerbEventArgs args) {
    CutsceneScript.PlayCutsceneOnce(Piwnica2Consts.Cutscenes.karabin_use);
  }
  [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
  public void EnterLocation(Location location) {
    if (location == this.ItemLocation) {
      InitItem();
    }
  }
  /// <summary>
  /// No state check is made, so the rifle collider is attached on every visit.
  /// </summary>
  private void InitItem() {
    AddGraphicsObjects(new ObserverCollider[]{
      ManagerScript.CurrentScene.Colliders[Piwnica2Consts.Colliders.karabin]
    });
    AttachObject();
  }
  [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
  public void LeaveLocation(Location location) {
    DetachObject();
    CleanObject();
  }
}
