/*
 * Moves the hamster through its puzzle states, from eating in the basement to being carried off
 * and placed in the contraption. Triggers show or hide its two scene animations as it goes.
 * InitItem rebuilds the matching visuals from the saved state on every entry.
 * Verb_RowerChomikPiwnica2Mix, which finishes the hamster here, also advances BiezniaPiwnica2's
 * mix count.
 */
using System.Linq;
using UnityEngine;

[AdventureItem(AdventureItemType.ChomikPiwnica2)]
public class ChomikPiwnica2 : AdventureItem {

  public ChomikPiwnica2()
    : base(Location.PiwnicaKretesa2, AdventureItemType.ChomikPiwnica2, ObjectType.Item, AdventureItemFlags.CanHighlight, new int[] { 63 }) {

  }
  public ChomikPiwnica2(GameBinaryReader reader)
    : base(reader) {
  }
  public override void Write(GameBinaryWriter writer) {
    base.Write(writer);
  }
  [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]
  public void AvailableTransitions(StateEventArgs args) {

  }
  /// <summary>
  /// AddChomik reads ManagerScript.CurrentScene, so Verb_ChomikPiwnica2Ready must fire while this
  /// scene is loaded. It makes the hamster clickable for the first time.
  /// </summary>
  [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_ChomikPiwnica2Ready, AdventureState.ItemReady)]
  public void AddChomik(StateEventArgs args) {
    AddGraphicsObjects(new ObserverCollider[] { ManagerScript.CurrentScene.Colliders[Piwnica2Consts.Colliders.chomik] });
    AttachObject();
  }
  [Trigger(AdventureState.ItemReady, AdventureTrigger.Verb_ChomikPiwnica2Take, AdventureState.ItemTaken)]
  public void HideChomik(StateEventArgs args) {
    // Taking the hamster moves its collider's transform to layer 12, then stops and hides the
    // eating animation so it vanishes from its first spot.
    SetLayer(ManagerScript.CurrentScene.Colliders[Piwnica2Consts.Colliders.chomik].transform, 12);
    ManagerScript.CurrentScene.Animations[Piwnica2Consts.Animations.chomikFirst].Stop();
    ManagerScript.CurrentScene.Animations[Piwnica2Consts.Animations.chomikFirst].Hide();
  }
  [Verb(AdventureVerb.Use, AdventureState.ItemReady)]
  public void TakeChomik(VerbEventArgs args) {
    // Use is registered only in ItemReady, the one state in which the collider is attached.
    CutsceneScript.PlayCutsceneOnce(Piwnica2Consts.Cutscenes.chomik_take);
  }
  [Trigger(AdventureState.ItemTaken, AdventureTrigger.Verb_RowerChomikPiwnica2Mix, AdventureState.ItemFinished)]
  public void PutChomik(StateEventArgs args) {
    // Once the hamster is placed in the contraption, the second animation becomes visible.
    ManagerScript.CurrentScene.Animations[Piwnica2Consts.Animations.chomikSecond].Show();
  }
  [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
  public void EnterLocation(Location location) {
    if (location == this.ItemLocation) {
      InitItem();
    }
  }
  private void InitItem() {
    // Scene objects load in their default look, so each state reapplies its visibility.
    // ItemNotSpawnedYet matches no case and leaves the scene untouched. Only ItemReady attaches a
    // collider.
    switch (CurrentState) {
      case AdventureState.ItemSpawned:
        ManagerScript.CurrentScene.Animations[Piwnica2Consts.Animations.chomikSecond].Hide();
        break;
      case AdventureState.ItemReady:
        // In ItemReady the eating animation and its looping sound start again, and the second
        // animation stays hidden.
        ManagerScript.CurrentScene.Animations[Piwnica2Consts.Animations.chomikFirst].Play(AnimationEvents.PK2.scena.chomik_je);
        SoundSystem.Instance.PlayEvent(SoundSystemEvents.PK2Speech.PK2.sfxDiselJeLoop);
        ManagerScript.CurrentScene.Animations[Piwnica2Consts.Animations.chomikSecond].Hide();
        AddGraphicsObjects(new ObserverCollider[] { ManagerScript.CurrentScene.Colliders[Piwnica2Consts.Colliders.chomik] });
        AttachObject();
        break;
      case AdventureState.ItemTaken:
        ManagerScript.CurrentScene.Animations[Piwnica2Consts.Animations.chomikFirst].Hide();
        ManagerScript.CurrentScene.Animations[Piwnica2Consts.Animations.chomikSecond].Hide();
        break;
      case AdventureState.ItemFinished:
        ManagerScript.CurrentScene.Animations[Piwnica2Consts.Animations.chomikFirst].Hide();
        ManagerScript.CurrentScene.Animations[Piwnica2Consts.Animations.chomikSecond].Show();
        break;
    }
  }
  [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
  public void LeaveLocation(Location location) {
    DetachObject();
    CleanObject();
  }
}
