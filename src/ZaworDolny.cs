/*
 * Controls a valve whose state moves between Zbiornik_Pelen and Zbiornik_Pusty. It starts in
 * Zbiornik_Pelen in episode 2 or 6. Verb_ZaworDolnyUse moves it to Zbiornik_Pusty, and
 * Verb_ZbiornikMotylek moves it back. Use in Zbiornik_Pelen is refused while KrolKretow is
 * KrolPlywa. MotylekRura checks this item for Zbiornik_Pusty before offering its own cutscenes.
 * Entering the location resets the wodaDol animations, moves the wodaSzyb object when in
 * Zbiornik_Pusty, and registers the valve collider.
 */
using UnityEngine;

[AdventureItem(AdventureItemType.ZaworDolny)]
public class ZaworDolny : AdventureItem {
    private Animation2D woda1;
    private Animation2D woda2;

    // Methods

    public ZaworDolny() : base(Location.GniazdoSzczurow, AdventureItemType.ZaworDolny, ObjectType.Item, AdventureItemFlags.CanHighlight) { }

    public ZaworDolny(GameBinaryReader reader) : base(reader) { }

    public override void Write(GameBinaryWriter writer) {
        base.Write(writer);
    }

    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode6, AdventureState.Zbiornik_Pelen)]
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.Zbiornik_Pelen)]
    [Trigger(AdventureState.Zbiornik_Pelen, AdventureTrigger.Verb_ZaworDolnyUse, AdventureState.Zbiornik_Pusty)]
    [Trigger(AdventureState.Zbiornik_Pusty, AdventureTrigger.Verb_ZbiornikMotylek, AdventureState.Zbiornik_Pelen)]
    public void ItemAllowedTransitions(StateEventArgs args) {

    }

    [Verb(AdventureVerb.UseWith, AdventureState.Any)]
    public void UseWithAny(VerbEventArgs args) {
        CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.ReksioNoCanDo);
    }

    [Verb(AdventureVerb.Use, AdventureState.Zbiornik_Pelen)]
    public void PerformVerbOprozniam(VerbEventArgs args) {
        // The zbiornik_oprozniam cutscene plays only while KrolKretow is not in KrolPlywa. If it
        // is KrolPlywa, or the cutscene reports BadSurface, ReksioNoCanDo plays instead.
        if (!AdventureManager.Instance.CheckItemState(AdventureItemType.KrolKretow, AdventureState.KrolPlywa)) {
            if (CutsceneScript.PlayCutsceneOnce(GniazdoSzczurowConsts.Cutscenes.zbiornik_oprozniam) == CutsceneStatus.BadSurface) {
                CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.ReksioNoCanDo);
            }
        }
        else {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.ReksioNoCanDo);
        }
    }

    [Verb(AdventureVerb.Use, AdventureState.Zbiornik_Pusty)]
    public void UseNaPustym(VerbEventArgs args) {
        CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.ReksioNoCanDo);
    }

    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location) {
        if (location == ItemLocation) {
            InitItem();
        }
    }

    private void InitItem() {
        woda1 = ManagerScript.CurrentScene.Animations[GniazdoSzczurowConsts.Animations.wodaDol1];
        woda2 = ManagerScript.CurrentScene.Animations[GniazdoSzczurowConsts.Animations.wodaDol2];
        // On every entry woda1 is hidden and woda2 is set to 0 progress with the BOTTOM flag,
        // before any state check.
        woda1.Hide();
        woda2.SetProgress(0f, ProgressBarFlags.BOTTOM);
        // When KrolKretow is not KrolPlywa, Zbiornik_Pelen and Zbiornik_Pusty attach the valve
        // collider. Any other state, such as ItemNotSpawnedYet, attaches nothing.
        if (!AdventureManager.Instance.CheckItemState(AdventureItemType.KrolKretow, AdventureState.KrolPlywa)) {
            if (CurrentState == AdventureState.Zbiornik_Pelen) {
                AddGraphicsObjects(new ObserverCollider[] {
                    ManagerScript.CurrentScene.Colliders[GniazdoSzczurowConsts.Colliders.zawor]
                });
                AttachObject();
            }
            else if (CurrentState == AdventureState.Zbiornik_Pusty) {
                // Only Zbiornik_Pusty moves wodaSzyb to this fixed local position; Zbiornik_Pelen
                // leaves it untouched.
                ManagerScript.CurrentScene.SceneObjects[GniazdoSzczurowConsts.Objects.wodaSzyb].transform.localPosition = new Vector3(25f, -78f, -2.6f);
                AddGraphicsObjects(new ObserverCollider[] {
                    ManagerScript.CurrentScene.Colliders[GniazdoSzczurowConsts.Colliders.zawor]
                });
                AttachObject();
            }
        }
        else {
            // With KrolKretow in KrolPlywa, the state is assigned Zbiornik_Pelen directly, without
            // a trigger. A valve that was in Zbiornik_Pusty therefore reads as Zbiornik_Pelen from
            // this entry on.
            CurrentState = AdventureState.Zbiornik_Pelen;
            AddGraphicsObjects(new ObserverCollider[] {
                ManagerScript.CurrentScene.Colliders[GniazdoSzczurowConsts.Colliders.zawor]
            });
            AttachObject();
        }
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location) {
        woda1 = null;
        woda2 = null;
        DetachObject();
        CleanObject();
    }
}
