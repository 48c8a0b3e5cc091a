/*
 * Tracks the left rope, which must first be readied through the right rope and is then tied to the
 * cage. Verb_LinaPrawaPiwnica2Use moves it from ItemSpawned to ItemReady.
 * Verb_LinaKlatkaPiwnica2Mix then finishes it, the same trigger that moves KlatkaPiwnica2 from
 * ItemTaken to ItemReady. The collider stays attached until the rope is finished.
 */
using UnityEngine;

[AdventureItem(AdventureItemType.LinaPiwnica2)]
public class LinaPiwnica2 : AdventureItem {

  public LinaPiwnica2()
    : base(Location.PiwnicaKretesa2, AdventureItemType.LinaPiwnica2, ObjectType.Item, AdventureItemFlags.CanHighlight | AdventureItemFlags.DownHalfY, null) {

  }
  public LinaPiwnica2(GameBinaryReader reader)
    : base(reader) {
  }
  public override void Write(GameBinaryWriter writer) {
    base.Write(writer);
  }
  /// <summary>
  /// The empty body only carries the transitions.
  /// </summary>
  [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_LinaPrawaPiwnica2Use, AdventureState.ItemReady)]
  [Trigger(AdventureState.ItemReady, AdventureTrigger.Verb_LinaKlatkaPiwnica2Mix, AdventureState.ItemFinished)]
  public void ItemAllowedTransitions(StateEventArgs args) {

  }
  [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]
  [State(AdventureState.ItemSpawned, StateMode.Enter)]
  public void Epsiode(StateEventArgs args) {

  }
  [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
  public void Use(VerbEventArgs args) {
    // Use is registered only in ItemSpawned. Once the rope is ready, Use has no handler here.
    CutsceneScript.PlayCutsceneOnce(Piwnica2Consts.Cutscenes.lina_lewa_use);
  }
  /// <summary>
  /// Before the rope is ready, every combination is refused, the cage included.
  /// </summary>
  [Verb(AdventureVerb.UseWith, AdventureState.ItemSpawned)]
  public void UseWith1(VerbEventArgs args) {
    CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
  }
  /// <summary>
  /// In ItemReady only the cage is accepted, and its cutscene is the step that leads to the
  /// rope-and-cage mix.
  /// </summary>
  [Verb(AdventureVerb.UseWith, AdventureState.ItemReady)]
  public void UseWith2(VerbEventArgs args) {
    if (args.UseWith.Item == AdventureItemType.KlatkaPiwnica2) {
      CutsceneScript.PlayCutsceneOnce(Piwnica2Consts.Cutscenes.lina_lewa_klatka_mix);
    } else {
      CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
    }
  }
  [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
  public void EnterLocation(Location location) {
    if (location == this.ItemLocation) {
      InitItem();
    }
  }
  private void InitItem() {
    // The rope stays clickable in ItemSpawned and ItemReady. Once finished, nothing is attached,
    // so it can no longer be clicked.
    switch (CurrentState) {
      case AdventureState.ItemSpawned:
      case AdventureState.ItemReady:
        AddGraphicsObjects(new ObserverCollider[] { ManagerScript.CurrentScene.Colliders[Piwnica2Consts.Colliders.linaLewa] });
        AttachObject();
        break;
      case AdventureState.ItemFinished:
        break;
    }

  }
  [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
  public void LeaveLocation(Location location) {
    DetachObject();
    CleanObject();
  }
}
