/*
 * Tracks the first chain from its spot in the basement, through being joined with the second
 * chain, to being fitted to the contraption. Taking either chain advances its state, so it reaches
 * ItemReady only after both are taken. It then joins with Lancuch2Piwnica2 into ItemMixed, the
 * state BiezniaPiwnica2 checks before accepting the chains, and ends in ItemFinished once they are
 * fitted to the bike. InitItem rebuilds the visuals from the state, using trigger status to tell
 * which chain is gone.
 */
using UnityEngine;

[AdventureItem(AdventureItemType.Lancuch1Piwnica2)]
public class Lancuch1Piwnica2 : AdventureItem {
  /// <summary>
  /// lancuchy is the chains-on-bike animation object and lancuch1 the first chain's collider
  /// object. Both are valid only while in the location.
  /// </summary>
  GameObject lancuchy;
  GameObject lancuch1;

  public Lancuch1Piwnica2()
    : base(Location.PiwnicaKretesa2, AdventureItemType.Lancuch1Piwnica2, ObjectType.Item, AdventureItemFlags.CanHighlight, new int[] { 36 }) {

  }
  public Lancuch1Piwnica2(GameBinaryReader reader)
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
  /// Taking the other chain moves the count on without touching this chain's graphics. For example,
  /// taking chain 2 first gives ItemState1 with chain 1 still visible, and taking chain 1
  /// afterwards gives ItemReady and hides it.
  /// </summary>
  [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_Lancuch2Piwnica2Take, AdventureState.ItemState1)]
  [Trigger(AdventureState.ItemState1, AdventureTrigger.Verb_Lancuch2Piwnica2Take, AdventureState.ItemReady)]
  public void AvailableTransitions(StateEventArgs args) {

  }
  /// <summary>
  /// Taking this chain both advances the count and hides its collider object.
  /// </summary>
  [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_Lancuch1Piwnica2Take, AdventureState.ItemState1)]
  [Trigger(AdventureState.ItemState1, AdventureTrigger.Verb_Lancuch1Piwnica2Take, AdventureState.ItemReady)]
  public void HideLancuch(StateEventArgs args) {
    lancuch1.SetActiveRecursively(false);
  }
  [Trigger(AdventureState.ItemReady, AdventureTrigger.Verb_LancuchyPiwnica2Mix, AdventureState.ItemMixed)]
  public void MixLancuchy(StateEventArgs args) {
    // Sets the first entry of UIFrames to 38 once the chains are joined.
    UIFrames[0] = 38;
  }
  [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
  [Verb(AdventureVerb.Use, AdventureState.ItemState1)]
  public void Use(VerbEventArgs args) {
    CutsceneScript.PlayCutsceneOnce(Piwnica2Consts.Cutscenes.lancuch1_take);
  }
  [Trigger(AdventureState.ItemMixed, AdventureTrigger.Verb_RowerLancuchyPiwnica2Mix, AdventureState.ItemFinished)]
  public void MixRowerLancuch(StateEventArgs args) {
    lancuchy.SetActiveRecursively(true);
  }
  /// <summary>
  /// The inventory combine works only in ItemReady, after both chains are held. Any item other than
  /// the second chain gets KretesCantMix.
  /// </summary>
  [Verb(AdventureVerb.InventoryUseWith, AdventureState.ItemReady)]
  public void PanelUseWith(VerbEventArgs args) {
    if (args.UseWith.Item == AdventureItemType.Lancuch2Piwnica2) {
      CutsceneScript.PlayCutsceneOnce(Piwnica2Consts.Cutscenes.lancuchy_mix);
    } else {
      CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesCantMix);
    }
  }
  [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
  public void EnterLocation(Location location) {
    if (location == this.ItemLocation) {
      InitItem();
    }
  }
  private void InitItem() {
    lancuch1 = ManagerScript.CurrentScene.Colliders[Piwnica2Consts.Colliders.lancuch1].gameObject;
    lancuchy = ManagerScript.CurrentScene.Animations[Piwnica2Consts.Animations.rowerLancuch].gameObject;

    // ItemNotSpawnedYet matches no case, so nothing is attached before episode two.
    switch (CurrentState) {
      case AdventureState.ItemSpawned:
        AddGraphicsObjects(new ObserverCollider[] { ManagerScript.CurrentScene.Colliders[Piwnica2Consts.Colliders.lancuch1] });
        lancuchy.SetActiveRecursively(false);
        AttachObject();
        break;
      case AdventureState.ItemReady:
      case AdventureState.ItemState1:
        lancuchy.SetActiveRecursively(false);
        // ItemState1 does not say which chain was taken, so this chain's take trigger status
        // decides between hiding the chain and keeping it clickable.
        if (ManagerScript.TriggerEnabled(AdventureTrigger.Verb_Lancuch1Piwnica2Take)) {
          lancuch1.SetActiveRecursively(false);
        } else {
          AddGraphicsObjects(new ObserverCollider[] { ManagerScript.CurrentScene.Colliders[Piwnica2Consts.Colliders.lancuch1] });
          AttachObject();
        }
        break;
      // Once joined, neither the loose chain nor the bike chain is shown. After fitting, only the
      // bike chain animation is visible.
      case AdventureState.ItemMixed:
        lancuch1.SetActiveRecursively(false);
        lancuchy.SetActiveRecursively(false);
        break;
      case AdventureState.ItemFinished:
        lancuchy.SetActiveRecursively(true);
        lancuch1.SetActiveRecursively(false);
        break;
    }

  }
  [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
  public void LeaveLocation(Location location) {

    // The references are dropped before detaching so scene objects are not kept past the visit.
    lancuchy = null;
    lancuch1 = null;
    DetachObject();
    CleanObject();
  }
}
