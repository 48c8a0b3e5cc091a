/*
 * Makes the scissors in GniazdoSzczurow a one-time pickup. Use while ItemSpawned plays
 * nozyczki_take. The Verb_NozyczkiUse trigger moves the item to ItemTaken, and
 * Verb_KrolKretowUwolniony later moves it to ItemFinished. On entering the location the scissors
 * are clickable only in ItemSpawned and are deactivated otherwise.
 */
using UnityEngine;

[AdventureItem(AdventureItemType.Nozyczki)]
public class Nozyczki : AdventureItem {
    private GameObject nozyczki;

    // Methods

    public Nozyczki() : base(Location.GniazdoSzczurow, AdventureItemType.Nozyczki, ObjectType.Item, AdventureItemFlags.CanHighlight, new int[] {
        57
    }) {
    }

    public Nozyczki(GameBinaryReader reader) : base(reader) {
    }

    public override void Write(GameBinaryWriter writer) {
        base.Write(writer);
    }

    [Trigger(AdventureState.ItemTaken, AdventureTrigger.Verb_KrolKretowUwolniony, AdventureState.ItemFinished)]
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode6, AdventureState.ItemSpawned)]
    public void ItemAllowedTransitions(StateEventArgs args) {

    }

    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_NozyczkiUse, AdventureState.ItemTaken)]
    public void ItemTake(StateEventArgs args) {

    }

    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void PerformVerb(VerbEventArgs args) {
        if (CutsceneScript.PlayCutsceneOnce(GniazdoSzczurowConsts.Cutscenes.nozyczki_take) == CutsceneStatus.BadSurface) {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.ReksioNoCanDo);
        }
    }

    /// <summary>
    /// Combining any item with the scissors in the scene is refused in every state.
    /// </summary>
    [Verb(AdventureVerb.UseWith, AdventureState.Any)]
    public void DontUseWith(VerbEventArgs args) {
        CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.ReksioNoCanDo);
    }

    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location) {
        if (location == ItemLocation) {
            InitItem();
        }
    }

    private void InitItem() {
        nozyczki = ManagerScript.CurrentScene.Colliders[GniazdoSzczurowConsts.Colliders.nozyczki].gameObject;
        // Only ItemSpawned registers and attaches the collider. Every other state, including
        // ItemNotSpawnedYet, deactivates the scissors object and all its children.
        if (CurrentState == AdventureState.ItemSpawned) {
            AddGraphicsObjects(new ObserverCollider[] {
                ManagerScript.CurrentScene.Colliders[GniazdoSzczurowConsts.Colliders.nozyczki]
            });
            AttachObject();
        }
        else {
            nozyczki.SetActiveRecursively(false);
        }
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location) {
        // The reference is cleared on leaving, and InitItem fetches it again on the next entry to
        // the location.
        nozyczki = null;
        DetachObject();
        CleanObject();
    }
}
