/*
 * Moves the cage from its starting spot, into the inventory, and then onto the rope as the lift.
 * Each stage switches between two sets of scene objects and sets the three rope animation frames.
 * Once hung, using it plays the lift cutscene only when BiezniaPiwnica2 is ready; otherwise it
 * plays one of two refusals. The cached GameObject fields exist only between InitItem and
 * LeaveLocation.
 */
using UnityEngine;

[AdventureItem(AdventureItemType.KlatkaPiwnica2)]
public class KlatkaPiwnica2 : AdventureItem {
  /// <summary>
  /// These fields are filled by InitItem and cleared by LeaveLocation. TakeKlatka and MixLinaKlatka
  /// dereference them, so those triggers must fire while the player is in this location.
  /// </summary>
  GameObject klatkaFirst;
  GameObject klatkaSecond0;
  GameObject klatkaSecond1;
  GameObject klatkaSecond2;

  public KlatkaPiwnica2()
    : base(Location.PiwnicaKretesa2, AdventureItemType.KlatkaPiwnica2, ObjectType.Item, AdventureItemFlags.CanHighlight, new int[] { 39 }) {

  }
  public KlatkaPiwnica2(GameBinaryReader reader)
    : base(reader) {
  }
  public override void Write(GameBinaryWriter writer) {
    base.Write(writer);
  }
  /// <summary>
  /// Epsiode is empty, and serves both as the spawn transition and as the enter hook for
  /// ItemSpawned.
  /// </summary>
  [State(AdventureState.ItemSpawned, StateMode.Enter)]
  [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]
  public void Epsiode(StateEventArgs args) {

  }
  [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_KlatkaPiwnica2Take, AdventureState.ItemTaken)]
  public void TakeKlatka(StateEventArgs args) {
    // Deactivating the first collider's GameObject removes the cage from its starting place.
    klatkaFirst.SetActiveRecursively(false);
  }
  [Trigger(AdventureState.ItemTaken, AdventureTrigger.Verb_LinaKlatkaPiwnica2Mix, AdventureState.ItemReady)]
  public void MixLinaKlatka(StateEventArgs args) {

    // These frames (right 2, left 1, middle 1) repeat the ItemReady branch of InitItem, so any
    // change must be made in both places.
    ManagerScript.CurrentScene.Animations[Piwnica2Consts.Animations.linaPrawa].SetFrame(2);
    ManagerScript.CurrentScene.Animations[Piwnica2Consts.Animations.linaLewa].SetFrame(1);
    ManagerScript.CurrentScene.Animations[Piwnica2Consts.Animations.linaSrodkowa].SetFrame(1);
    klatkaSecond0.SetActiveRecursively(true);
    klatkaSecond1.SetActiveRecursively(true);
    klatkaSecond2.SetActiveRecursively(true);
    AddGraphicsObjects(new ObserverCollider[] { ManagerScript.CurrentScene.Colliders[Piwnica2Consts.Colliders.klatka1] });
    AttachObject();
  }
  [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
  public void Use0(VerbEventArgs args) {
    CutsceneScript.PlayCutsceneOnce(Piwnica2Consts.Cutscenes.klatka_take);
  }
  [Verb(AdventureVerb.Use, AdventureState.ItemReady)]
  public void Use1(VerbEventArgs args) {
    // Use1 chooses among three outcomes. If the contraption is in ItemReady, the lift works.
    // Otherwise the first refusal plays when the hamster is finished but the bowl is not, and the
    // second refusal covers every other case, including hamster not yet placed.
    if (ManagerScript.CheckItemState(AdventureItemType.BiezniaPiwnica2, AdventureState.ItemReady)) {
      CutsceneScript.PlayCutsceneOnce(Piwnica2Consts.Cutscenes.winda_use);
    } else {
      if (ManagerScript.CheckItemState(AdventureItemType.ChomikPiwnica2, AdventureState.ItemFinished) && !ManagerScript.CheckItemState(AdventureItemType.MiskaPiwnica2, AdventureState.ItemFinished)) {
        CutsceneScript.PlayCutsceneOnce(Piwnica2Consts.Cutscenes.winda_dont_use_1);
      } else {
        CutsceneScript.PlayCutsceneOnce(Piwnica2Consts.Cutscenes.winda_dont_use_2);
      }
    }
  }
  [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
  public void EnterLocation(Location location) {
    if (location == this.ItemLocation) {
      InitItem();
    }
  }
  private void InitItem() {
    // The references are looked up again on every entry, because the fields were nulled when the
    // player last left.
    klatkaFirst = ManagerScript.CurrentScene.Colliders[Piwnica2Consts.Colliders.klatka0].gameObject;
    klatkaSecond0 = ManagerScript.CurrentScene.SceneObjects[Piwnica2Consts.Objects.klatka0];
    klatkaSecond1 = ManagerScript.CurrentScene.SceneObjects[Piwnica2Consts.Objects.klatka1];
    klatkaSecond2 = ManagerScript.CurrentScene.SceneObjects[Piwnica2Consts.Objects.klatka2];

    switch (CurrentState) {
      case AdventureState.ItemSpawned:
        // In ItemSpawned only the right and middle ropes are reset to frame 0, and the three
        // hung-cage objects are hidden.
        ManagerScript.CurrentScene.Animations[Piwnica2Consts.Animations.linaPrawa].SetFrame(0);
        ManagerScript.CurrentScene.Animations[Piwnica2Consts.Animations.linaSrodkowa].SetFrame(0);

        AddGraphicsObjects(new ObserverCollider[] { ManagerScript.CurrentScene.Colliders[Piwnica2Consts.Colliders.klatka0] });
        klatkaSecond0.SetActiveRecursively(false);
        klatkaSecond1.SetActiveRecursively(false);
        klatkaSecond2.SetActiveRecursively(false);
        AttachObject();
        break;
      // While the cage is carried, both forms are hidden and no collider is attached, so nothing
      // of it can be clicked.
      case AdventureState.ItemTaken:
        klatkaSecond0.SetActiveRecursively(false);
        klatkaSecond1.SetActiveRecursively(false);
        klatkaSecond2.SetActiveRecursively(false);
        klatkaFirst.SetActiveRecursively(false);
        break;
      // In ItemReady the cage is restored as hung, with the same rope frames and klatka1 collider
      // as MixLinaKlatka.
      case AdventureState.ItemReady:
        ManagerScript.CurrentScene.Animations[Piwnica2Consts.Animations.linaPrawa].SetFrame(2);
        ManagerScript.CurrentScene.Animations[Piwnica2Consts.Animations.linaLewa].SetFrame(1);
        ManagerScript.CurrentScene.Animations[Piwnica2Consts.Animations.linaSrodkowa].SetFrame(1);
        klatkaFirst.SetActiveRecursively(false);
        AddGraphicsObjects(new ObserverCollider[] { ManagerScript.CurrentScene.Colliders[Piwnica2Consts.Colliders.klatka1] });
        AttachObject();
        break;
    }
  }
  [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
  public void LeaveLocation(Location location) {
    // The references are dropped before detaching so no scene object outlives the scene through
    // this item.
    klatkaFirst = null;
    klatkaSecond0 = null;
    klatkaSecond1 = null;
    klatkaSecond2 = null;
    DetachObject();
    CleanObject();
  }
}
