/*
 * Represents a hole in GniazdoSzczurow that spawns in episode 2 or 6 and moves to ItemUsed on
 * Verb_KrolKretowUwolniony. In ItemUsed it accepts an inflated Kaczka and starts the daje_kaczke
 * cutscene. Other combinations play ReksioNoCanDo. On entry the otwor collider is registered
 * unless the item is ItemFinished.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

[AdventureItem(AdventureItemType.OtworGniazdo)]
public class OtworGniazdo : AdventureItem {
    // Methods

    public OtworGniazdo() : base(Location.GniazdoSzczurow, AdventureItemType.OtworGniazdo, ObjectType.Item, AdventureItemFlags.CanHighlight) {
    }

    public OtworGniazdo(GameBinaryReader reader) : base(reader) {
    }

    public override void Write(GameBinaryWriter writer) {
        base.Write(writer);
    }

    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode6, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_KrolKretowUwolniony, AdventureState.ItemUsed)]
    public void ItemAllowedTransitions(StateEventArgs args) {

    }

    /// <summary>
    /// Both conditions must hold: the used item must be Kaczka, and the Kaczka item must be in
    /// KaczkaNapompowana. For example, a Kaczka in any other state fails the second check and is
    /// refused.
    /// </summary>
    [Verb(AdventureVerb.UseWith, AdventureState.ItemUsed)]
    public void PerformVerb(VerbEventArgs args) {
        if (args.UseWith.Item == AdventureItemType.Kaczka && AdventureManager.Instance.CheckItemState(AdventureItemType.Kaczka, AdventureState.KaczkaNapompowana)) {
            if (CutsceneScript.PlayCutsceneOnce(GniazdoSzczurowConsts.Cutscenes.daje_kaczke) == CutsceneStatus.BadSurface) {
                CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.ReksioNoCanDo);
            }
        }
        else {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.ReksioNoCanDo);
        }
    }

    /// <summary>
    /// Registered for every state, alongside the ItemUsed handler above. It logs the current state
    /// and refuses.
    /// </summary>
    [Verb(AdventureVerb.UseWith, AdventureState.Any)]
    public void DontUseWith(VerbEventArgs args) {
        Debug.Log("State " + CurrentState);
        CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.ReksioNoCanDo);
    }

    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location) {
        if (location == ItemLocation) {
            InitItem();
        }
    }

    private void InitItem() {
        // Any state except ItemFinished, including ItemNotSpawnedYet, gets the otwor collider
        // attached. ItemFinished leaves it unregistered.
        if (CurrentState != AdventureState.ItemFinished) {
            AddGraphicsObjects(new ObserverCollider[] {
                ManagerScript.CurrentScene.Colliders[GniazdoSzczurowConsts.Colliders.otwor]
            });
            AttachObject();
        }
        else {
        }
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location) {
        DetachObject();
        CleanObject();
    }
}
