/*
 * Drives the treadmill-and-bicycle contraption, which takes four combinations and then becomes
 * ready. It registers four clickable colliders on entering its location. UseWith and Use tell
 * those colliders apart by GameObject name to choose a cutscene, and the attribute table on
 * AvailableTransitions counts the mix triggers those cutscenes raise. Two of the mixes first check
 * other items' states through ManagerScript. KlatkaPiwnica2 reads the contraption's ItemReady
 * state to decide whether the lift can be used.
 */
using MEC;
using UnityEngine;

[AdventureItem(AdventureItemType.BiezniaPiwnica2)]
public class BiezniaPiwnica2 : AdventureItem {
  /// <summary>
  /// The parameterless constructor builds a fresh item placed in PiwnicaKretesa2 and highlightable.
  /// The reader constructor restores one from saved data, and Write stores nothing beyond the base
  /// fields.
  /// </summary>
  public BiezniaPiwnica2()
    : base(Location.PiwnicaKretesa2, AdventureItemType.BiezniaPiwnica2, ObjectType.Item, AdventureItemFlags.CanHighlight, null) {

  }
  public BiezniaPiwnica2(GameBinaryReader reader)
    : base(reader) {
  }
  public override void Write(GameBinaryWriter writer) {
    base.Write(writer);
  }

  /// <summary>
  /// The empty body means these attributes alone form the state machine, a counter of mixes in any
  /// order. StartEpisode2 spawns the item, and then each of the four mix triggers moves it one
  /// step: ItemSpawned, ItemState1, ItemState2, ItemState3, ItemReady. For example, chains, then
  /// hamster, then bowl, then spool gives ItemState1, ItemState2, ItemState3 and then ItemReady.
  /// The table itself does not record which mixes already happened.
  /// </summary>
  [Trigger(AdventureState.ItemState2, AdventureTrigger.Verb_RowerMiskaPiwnica2Mix, AdventureState.ItemState3)]
  [Trigger(AdventureState.ItemState1, AdventureTrigger.Verb_RowerChomikPiwnica2Mix, AdventureState.ItemState2)]
  [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_RowerLancuchyPiwnica2Mix, AdventureState.ItemState1)]
  [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_RowerSzpulaPiwnica2Mix, AdventureState.ItemState1)]
  [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_RowerMiskaPiwnica2Mix, AdventureState.ItemState1)]
  [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_RowerChomikPiwnica2Mix, AdventureState.ItemState1)]

  [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]
  [Trigger(AdventureState.ItemState3, AdventureTrigger.Verb_RowerSzpulaPiwnica2Mix, AdventureState.ItemReady)]
  [Trigger(AdventureState.ItemState1, AdventureTrigger.Verb_RowerSzpulaPiwnica2Mix, AdventureState.ItemState2)]
  [Trigger(AdventureState.ItemState1, AdventureTrigger.Verb_RowerMiskaPiwnica2Mix, AdventureState.ItemState2)]
  [Trigger(AdventureState.ItemState2, AdventureTrigger.Verb_RowerSzpulaPiwnica2Mix, AdventureState.ItemState3)]
  [Trigger(AdventureState.ItemState3, AdventureTrigger.Verb_RowerChomikPiwnica2Mix, AdventureState.ItemReady)]
  [Trigger(AdventureState.ItemState3, AdventureTrigger.Verb_RowerMiskaPiwnica2Mix, AdventureState.ItemReady)]
  [Trigger(AdventureState.ItemState1, AdventureTrigger.Verb_RowerLancuchyPiwnica2Mix, AdventureState.ItemState2)]
  [Trigger(AdventureState.ItemState2, AdventureTrigger.Verb_RowerChomikPiwnica2Mix, AdventureState.ItemState3)]
  [Trigger(AdventureState.ItemState2, AdventureTrigger.Verb_RowerLancuchyPiwnica2Mix, AdventureState.ItemState3)]
  [Trigger(AdventureState.ItemState3, AdventureTrigger.Verb_RowerLancuchyPiwnica2Mix, AdventureState.ItemReady)]
  public void AvailableTransitions(StateEventArgs args) {

  }
  /// <summary>
  /// UseWith is registered only for the four states before ItemReady, so once the fourth mix lands
  /// this handler no longer answers.
  /// </summary>
  [Verb(AdventureVerb.UseWith, AdventureState.ItemState2)]
  [Verb(AdventureVerb.UseWith, AdventureState.ItemState1)]
  [Verb(AdventureVerb.UseWith, AdventureState.ItemState3)]
  [Verb(AdventureVerb.UseWith, AdventureState.ItemSpawned)]
  public void UseWith(VerbEventArgs args) {
    // Each accepted item also needs the right clicked collider, and any other pairing or any other
    // item gets the KretesNoCanDo refusal.
    switch (args.UseWith.Item) {
      case AdventureItemType.SzpulaPiwnica2:
        // The spool is accepted only on rowerColl2.
        if (args.Source.name == "rowerColl2") {
          CutsceneScript.PlayCutsceneOnce(Piwnica2Consts.Cutscenes.rower_szpula_mix);
        } else {
          CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
        }
        break;
      case AdventureItemType.Lancuch1Piwnica2:
        // The chains count only once Lancuch1Piwnica2 has reached ItemMixed, which it enters when
        // the two chains are combined. They are accepted on rowerColl1 or rowerColl2.
        if (ManagerScript.GetAdventureItem(AdventureItemType.Lancuch1Piwnica2).CurrentState == AdventureState.ItemMixed) {
          if (args.Source.name == "rowerColl1" || args.Source.name == "rowerColl2") {
            CutsceneScript.PlayCutsceneOnce(Piwnica2Consts.Cutscenes.rower_lancuchy_mix);
          } else {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
          }
        } else {
          CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
        }
        break;
      case AdventureItemType.ChomikPiwnica2:
        // The hamster is accepted on rowerColl0 or rowerColl1.
        if (args.Source.name == "rowerColl0" || args.Source.name == "rowerColl1") {
          CutsceneScript.PlayCutsceneOnce(Piwnica2Consts.Cutscenes.rower_chomik_mix);
        } else {
          CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
        }
        break;
      case AdventureItemType.MiskaPiwnica2:
        // The bowl is accepted only while MiskaPiwnica2 is in ItemHidden, and only on rowerColl0
        // or miskaRowerColl.
        if (ManagerScript.GetAdventureItem(AdventureItemType.MiskaPiwnica2).CurrentState == AdventureState.ItemHidden) {
          if (args.Source.name == "rowerColl0" || args.Source.name == "miskaRowerColl") {
            CutsceneScript.PlayCutsceneOnce(Piwnica2Consts.Cutscenes.rower_ziarno_miska_mix);
          } else {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
          }
        } else {
          CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
        }
        break;
      default:
        CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
        break;
    }
  }
  /// <summary>
  /// Use works in any state and picks a cutscene from the clicked collider's name. A name not
  /// listed falls through and plays nothing.
  /// </summary>
  [Verb(AdventureVerb.Use, AdventureState.Any)]
  public void Use(VerbEventArgs args) {
    switch (args.Source.name) {
      case "rowerColl0":
        CutsceneScript.PlayCutsceneOnce(Piwnica2Consts.Cutscenes.bieznia_use);
        break;
      case "rowerColl1":
        CutsceneScript.PlayCutsceneOnce(Piwnica2Consts.Cutscenes.rower_use);
        break;
      case "rowerColl2":
        CutsceneScript.PlayCutsceneOnce(Piwnica2Consts.Cutscenes.kolowrot_use);
        break;
      case "miskaRowerColl":
        CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
        break;
    }
  }
  /// <summary>
  /// EnterLocation is called for every location, so the guard keeps other scenes from touching this
  /// scene's colliders.
  /// </summary>
  [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
  public void EnterLocation(Location location) {
    if (location == this.ItemLocation) {
      InitItem();
    }
  }
  private void InitItem() {
    // These four colliders are registered in every state, so the contraption stays clickable even
    // after it reaches ItemReady.
    AddGraphicsObjects(new ObserverCollider[]{
      ManagerScript.CurrentScene.Colliders[Piwnica2Consts.Colliders.rower0],
      ManagerScript.CurrentScene.Colliders[Piwnica2Consts.Colliders.rower1],
      ManagerScript.CurrentScene.Colliders[Piwnica2Consts.Colliders.rower2],
      ManagerScript.CurrentScene.Colliders[Piwnica2Consts.Colliders.miskaRowerColl]
    });
    AttachObject();
  }
  [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
  public void LeaveLocation(Location location) {
    // LeaveLocation undoes InitItem: it detaches and then cleans the registered graphics.
    DetachObject();
    CleanObject();
  }
}
