/*
 * Handles a pipe in the GniazdoSzczurow location. Two story triggers move its state forward, in
 * either order, and once both have fired its Use action starts one of two filling cutscenes. The
 * Trigger attributes declare the allowed state changes, while the Verb handlers only choose which
 * cutscene to play. When a chosen cutscene reports BadSurface, ReksioNoCanDo plays instead. Use
 * also depends on the states of the ZaworDolny and KrolKretow items. EnterLocation sets up the
 * water animations and the motylek2 collider, and LeaveLocation undoes that registration.
 */
using UnityEngine;

[AdventureItem(AdventureItemType.MotylekRura)]
public class MotylekRura : AdventureItem {
    private Animation2D woda1;
    private Animation2D woda2;

    // Methods

    public MotylekRura() : base(Location.GniazdoSzczurow, AdventureItemType.MotylekRura, ObjectType.Item, AdventureItemFlags.CanHighlight) { }

    public MotylekRura(GameBinaryReader reader) : base(reader) { }

    public override void Write(GameBinaryWriter writer) {
        base.Write(writer);
    }

    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode6, AdventureState.ItemSpawned)]
    public void EnterTransitions(StateEventArgs args) {

    }

    /// <summary>
    /// Both orders of the two triggers end in ItemReady. One path is ItemSpawned, then
    /// Verb_MotylekRuraFix to ItemMixed, then Verb_MalyZbiornikPelny to ItemReady. The other is
    /// ItemSpawned, then Verb_MalyZbiornikPelny to ItemState1, then Verb_MotylekRuraFix to
    /// ItemReady.
    /// </summary>
    [Trigger(AdventureState.ItemMixed, AdventureTrigger.Verb_MalyZbiornikPelny, AdventureState.ItemReady)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_MotylekRuraFix, AdventureState.ItemMixed)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_MalyZbiornikPelny, AdventureState.ItemState1)]
    [Trigger(AdventureState.ItemState1, AdventureTrigger.Verb_MotylekRuraFix, AdventureState.ItemReady)]
    public void ItemFix(StateEventArgs args) {

    }

    /// <summary>
    /// Every state before ItemReady answers Use with the refusal cutscene, so the pipe cannot be
    /// operated until both triggers have fired.
    /// </summary>
    [Verb(AdventureVerb.Use, AdventureState.ItemState1)]
    [Verb(AdventureVerb.Use, AdventureState.ItemMixed)]
    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void Disable(VerbEventArgs args) {
        CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.ReksioNoCanDo);
    }

    [Verb(AdventureVerb.Use, AdventureState.ItemReady)]
    public void ItemUse(VerbEventArgs args) {
        // Filling is offered only while ZaworDolny is in Zbiornik_Pusty. The KrolKretow state then
        // picks the cutscene: KrolUwolniony and KrolMaKaczke each have their own, and any other
        // state is refused.
        if (AdventureManager.Instance.CheckItemState(AdventureItemType.ZaworDolny, AdventureState.Zbiornik_Pusty)) {
            switch (AdventureManager.Instance.FindItem(AdventureItemType.KrolKretow).CurrentState) {
                case AdventureState.KrolUwolniony:
                    if (CutsceneScript.PlayCutsceneOnce(GniazdoSzczurowConsts.Cutscenes.zbiornik_napelniam_bez_kaczki) == CutsceneStatus.BadSurface) {
                        CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.ReksioNoCanDo);
                    }
                    break;
                case AdventureState.KrolMaKaczke:
                    if (CutsceneScript.PlayCutsceneOnce(GniazdoSzczurowConsts.Cutscenes.zbiornik_napelniam_krol) == CutsceneStatus.BadSurface) {
                        CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.ReksioNoCanDo);
                    }
                    break;
                default:
                    CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.ReksioNoCanDo);
                    break;
            }
        }
        else {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.ReksioNoCanDo);
        }
    }

    /// <summary>
    /// Registered for every state. Only the Motylek item starts motylekrura_fix, and this method
    /// does not change CurrentState itself.
    /// </summary>
    [Verb(AdventureVerb.UseWith, AdventureState.Any)]
    public void PerformFixVerb(VerbEventArgs args) {
        if (args.UseWith.Item == AdventureItemType.Motylek) {
            if (CutsceneScript.PlayCutsceneOnce(GniazdoSzczurowConsts.Cutscenes.motylekrura_fix) == CutsceneStatus.BadSurface) {
                CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.ReksioNoCanDo);
            }
        }
        else {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.ReksioNoCanDo);
        }
    }

    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location) {
        if (location == ItemLocation) {
            InitItem();
        }
    }

    private void InitItem() {
        woda1 = ManagerScript.CurrentScene.Animations[GniazdoSzczurowConsts.Animations.wodaSzyb1];
        woda2 = ManagerScript.CurrentScene.Animations[GniazdoSzczurowConsts.Animations.wodaSzyb2];
        woda1.Hide();
        woda2.Hide();
        // The motylek2 renderer is hidden only in ItemSpawned and ItemState1, so it stays visible
        // in ItemMixed and ItemReady. The collider is registered and attached in every state.
        if (CurrentState == AdventureState.ItemSpawned || CurrentState == AdventureState.ItemState1) {
            ManagerScript.CurrentScene.Colliders[GniazdoSzczurowConsts.Colliders.motylek2].renderer.enabled = false;
        }
        AddGraphicsObjects(new ObserverCollider[] {
            ManagerScript.CurrentScene.Colliders[GniazdoSzczurowConsts.Colliders.motylek2]
        });
        AttachObject();
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location) {
        DetachObject();
        CleanObject();
    }
}
