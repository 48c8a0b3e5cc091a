/*
 * Makes the plaster a pickup that is later combined with Kaczka in the inventory. Use while
 * ItemSpawned plays plaster_take. The Verb_PlasterUse trigger then moves it to ItemTaken and hides
 * its scene object, and Verb_KaczkaPlasterMix moves it to ItemFinished. Entering the location
 * shows the plaster only in ItemSpawned. In any other state it is hidden and both strumyk
 * animations are set to 100 progress.
 */
using UnityEngine;

[AdventureItem(AdventureItemType.Plaster)]
public class Plaster : AdventureItem {
    private GameObject plaster;

    // Methods

    public Plaster() : base(Location.GniazdoSzczurow, AdventureItemType.Plaster, ObjectType.Item, AdventureItemFlags.CanHighlight, new int[] {
        61
    }) {
    }

    public Plaster(GameBinaryReader reader) : base(reader) {
    }

    public override void Write(GameBinaryWriter writer) {
        base.Write(writer);
    }

    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode6, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.ItemTaken, AdventureTrigger.Verb_KaczkaPlasterMix, AdventureState.ItemFinished)]
    public void ItemAllowedTransitions(StateEventArgs args) {

    }

    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_PlasterUse, AdventureState.ItemTaken)]
    public void ItemTake(StateEventArgs args) {
        // Relies on plaster having been fetched by InitItem during the current visit, since
        // LeaveLocation sets it to null.
        plaster.SetActiveRecursively(false);
    }

    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void PerformVerb(VerbEventArgs args) {
        if (CutsceneScript.PlayCutsceneOnce(GniazdoSzczurowConsts.Cutscenes.plaster_take) == CutsceneStatus.BadSurface) {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.ReksioNoCanDo);
        }
    }

    [Verb(AdventureVerb.UseWith, AdventureState.Any)]
    public void PerformVerbUseWith(VerbEventArgs args) {
        CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.ReksioNoCanDo);
    }

    /// <summary>
    /// Inventory combining is handled only once the plaster is taken. Kaczka starts
    /// kaczka_plaser_mix, and any other item plays ReksioCantMix.
    /// </summary>
    [Verb(AdventureVerb.InventoryUseWith, AdventureState.ItemTaken)]
    public void PanelUseWith(VerbEventArgs args) {
        if (args.UseWith.Item == AdventureItemType.Kaczka) {
            CutsceneScript.PlayCutsceneOnce(GniazdoSzczurowConsts.Cutscenes.kaczka_plaser_mix);
        }
        else {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.ReksioCantMix);
        }
    }

    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location) {
        if (location == ItemLocation) {
            InitItem();
        }
    }

    private void InitItem() {
        plaster = ManagerScript.CurrentScene.Colliders[GniazdoSzczurowConsts.Colliders.plaster].gameObject;
        if (CurrentState == AdventureState.ItemSpawned) {
            AddGraphicsObjects(new ObserverCollider[] {
                ManagerScript.CurrentScene.Colliders[GniazdoSzczurowConsts.Colliders.plaster]
            });
            AttachObject();
        }
        else {
            // Every state other than ItemSpawned lands here, including ItemNotSpawnedYet. Both
            // strumyk animations are then drawn at 100 progress with the BOTTOM flag.
            plaster.SetActiveRecursively(false);
            ManagerScript.CurrentScene.Animations[GniazdoSzczurowConsts.Animations.strumyk1].SetProgress(100f, ProgressBarFlags.BOTTOM);
            ManagerScript.CurrentScene.Animations[GniazdoSzczurowConsts.Animations.strumyk2].SetProgress(100f, ProgressBarFlags.BOTTOM);
        }
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location) {
        plaster = null;
        DetachObject();
        CleanObject();
    }
}
