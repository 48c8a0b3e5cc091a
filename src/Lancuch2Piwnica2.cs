/*
 * Tracks the second chain in the basement. It shares the first chain's two-step take count and
 * hides its own object only on its own take. Joining the chains is handled by Lancuch1Piwnica2,
 * and here the joined and finished states only keep this chain hidden. InitItem rebuilds the
 * visuals on entry from the state and trigger status.
 */
using UnityEngine;

[AdventureItem(AdventureItemType.Lancuch2Piwnica2)]
public class Lancuch2Piwnica2 : AdventureItem {
  /// <summary>
  /// The second chain's collider object is cached by InitItem and cleared by LeaveLocation.
  /// </summary>
  GameObject lancuch2;
  public Lancuch2Piwnica2()
    : base(Location.PiwnicaKretesa2, AdventureItemType.Lancuch2Piwnica2, ObjectType.Item, AdventureItemFlags.CanHighlight, new int[] { 37 }) {

  }
  public Lancuch2Piwnica2(GameBinaryReader reader)
    : base(reader) {
  }
  public override void Write(GameBinaryWriter writer) {
    base.Write(writer);
  }
  [State(AdventureState.ItemSpawned, StateMode.Enter)]
  [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]
  public void Epsiode(StateEventArgs args) {

  }
  /// <summary>
  /// Taking the first chain advances this item's count too, so both chain items pass ItemSpawned,
  /// ItemState1 and ItemReady together.
  /// </summary>
  [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_Lancuch1Piwnica2Take, AdventureState.ItemState1)]
  [Trigger(AdventureState.ItemState1, AdventureTrigger.Verb_Lancuch1Piwnica2Take, AdventureState.ItemReady)]
  public void AvailableTransitions(StateEventArgs args) {

  }
  [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_Lancuch2Piwnica2Take, AdventureState.ItemState1)]
  [Trigger(AdventureState.ItemState1, AdventureTrigger.Verb_Lancuch2Piwnica2Take, AdventureState.ItemReady)]
  public void HideLancuch(StateEventArgs args) {
    lancuch2.SetActiveRecursively(false);
  }
  [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
  [Verb(AdventureVerb.Use, AdventureState.ItemState1)]
  public void Use(VerbEventArgs args) {
    CutsceneScript.PlayCutsceneOnce(Piwnica2Consts.Cutscenes.lancuch2_take);
  }
  [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
  public void EnterLocation(Location location) {
    if (location == this.ItemLocation) {
      InitItem();
    }
  }
  private void InitItem() {
    lancuch2 = ManagerScript.CurrentScene.Colliders[Piwnica2Consts.Colliders.lancuch2].gameObject;

    switch (CurrentState) {
      case AdventureState.ItemSpawned:
        AddGraphicsObjects(new ObserverCollider[] { ManagerScript.CurrentScene.Colliders[Piwnica2Consts.Colliders.lancuch2] });
        AttachObject();
        break;
      case AdventureState.ItemReady:
      case AdventureState.ItemState1:
        // With ItemState1 or ItemReady alone unable to show which chain went, this chain's take
        // trigger status chooses between hiding it and re-attaching its collider.
        if (ManagerScript.TriggerEnabled(AdventureTrigger.Verb_Lancuch2Piwnica2Take)) {
          lancuch2.SetActiveRecursively(false);
        } else {
          AddGraphicsObjects(new ObserverCollider[] { ManagerScript.CurrentScene.Colliders[Piwnica2Consts.Colliders.lancuch2] });
          AttachObject();
        }
        break;
      case AdventureState.ItemMixed:
      case AdventureState.ItemFinished:
        lancuch2.SetActiveRecursively(false);
        break;
    }

  }
  [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
  public void LeaveLocation(Location location) {

    // The reference is dropped before detaching so the scene object is not held after leaving.
    lancuch2 = null;
    DetachObject();
    CleanObject();
  }
}
