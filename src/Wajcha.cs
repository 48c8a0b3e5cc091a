/*
 * Tracks three levers in GniazdoSzczurow, one bool per lever in WajchaStan, and saves that array
 * with the item. Use on a lever picks the open or close cutscene for its lid from the lever's
 * bool. The Verb_Wajcha1Use, Verb_Wajcha2Use and Verb_Wajcha3Use triggers toggle a bool while the
 * item stays in ItemSpawned. Entering the location in ItemSpawned registers all three lever
 * colliders. It also poses each lever and its two lid animations to match the stored bools.
 */
using UnityEngine;

[AdventureItem(AdventureItemType.Wajcha)]
public class Wajcha : AdventureItem {
    /// <summary>
    /// Holds one entry per lever, each false in a new game. Index 0, 1 and 2 belong to wajcha1,
    /// wajcha2 and wajcha3 in PerformVerb_Wajcha and InitItem.
    /// </summary>
    public bool[] WajchaStan;

    // Properties

    public bool wajcha_1 {
        get {
            return WajchaStan[0];
        }
    }

    public bool wajcha_2 {
        get {
            return WajchaStan[1];
        }
    }

    public bool wajcha_3 {
        get {
            return WajchaStan[2];
        }
    }

    // Methods

    public Wajcha() : base(Location.GniazdoSzczurow, AdventureItemType.Wajcha, ObjectType.Item, AdventureItemFlags.CanHighlight) {
        WajchaStan = new bool[3];
    }

    /// <summary>
    /// Reads the layout Write produces after the base data: an Int32 count followed by that many
    /// booleans, so the two methods must stay in step. The wajcha_ properties and InitItem read
    /// indices 0 to 2, so they need a saved count of at least 3.
    /// </summary>
    public Wajcha(GameBinaryReader reader) : base(reader) {
        int length = reader.ReadInt32();
        WajchaStan = new bool[length];
        for (int i = 0; i < length; i++) {
            WajchaStan[i] = reader.ReadBoolean();
        }
    }

    public override void Write(GameBinaryWriter writer) {
        base.Write(writer);
        writer.Write(WajchaStan.Length);
        foreach (bool var in WajchaStan) {
            writer.Write(var);
        }
    }

    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode6, AdventureState.ItemSpawned)]
    public void ItemAllowedTransitions(StateEventArgs args) {

    }

    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_Wajcha2Use, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_Wajcha1Use, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_Wajcha3Use, AdventureState.ItemSpawned)]
    public void WajchaUse(StateEventArgs args) {
        // The lever index is the trigger's numeric value minus 347. The result must lie within
        // WajchaStan, 0 to 2 for a new game, or the indexing throws.
        int index = (int)args.Trigger - 347;
        // Each firing flips the bool, so two uses of the same lever return it to its earlier
        // value.
        WajchaStan[index] = !WajchaStan[index];
    }

    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void PerformVerb_Wajcha(VerbEventArgs args) {
        CutsceneStatus state = CutsceneStatus.BadSurface;
        // The lever is identified by the clicked object's name. A name other than wajcha1, wajcha2
        // or wajcha3 leaves state at BadSurface, which ends in ReksioNoCanDo.
        switch (args.Source.name) {
            case "wajcha1":
                // A true entry plays the close cutscene and a false one the open cutscene. For
                // example, WajchaStan[0] false with wajcha1 clicked plays pokrywa_1_open.
                state = CutsceneScript.PlayCutsceneOnce(WajchaStan[0] ? GniazdoSzczurowConsts.Cutscenes.pokrywa_1_close : GniazdoSzczurowConsts.Cutscenes.pokrywa_1_open);
                break;
            case "wajcha2":
                state = CutsceneScript.PlayCutsceneOnce(WajchaStan[1] ? GniazdoSzczurowConsts.Cutscenes.pokrywa_2_close : GniazdoSzczurowConsts.Cutscenes.pokrywa_2_open);
                break;
            case "wajcha3":
                state = CutsceneScript.PlayCutsceneOnce(WajchaStan[2] ? GniazdoSzczurowConsts.Cutscenes.pokrywa_3_close : GniazdoSzczurowConsts.Cutscenes.pokrywa_3_open);
                break;
        }
        if (state == CutsceneStatus.BadSurface) {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.ReksioNoCanDo);
        }
    }

    /// <summary>
    /// Combining items with a lever is accepted in ItemSpawned but does nothing.
    /// </summary>
    [Verb(AdventureVerb.UseWith, AdventureState.ItemSpawned)]
    public void NoUseWith(VerbEventArgs args) {

    }

    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location) {
        if (location == ItemLocation) {
            InitItem();
        }
    }

    private void InitItem() {
        if (CurrentState == AdventureState.ItemSpawned) {
            AddGraphicsObjects(new ObserverCollider[] {
                ManagerScript.CurrentScene.Colliders[GniazdoSzczurowConsts.Colliders.wajcha1],
                ManagerScript.CurrentScene.Colliders[GniazdoSzczurowConsts.Colliders.wajcha2],
                ManagerScript.CurrentScene.Colliders[GniazdoSzczurowConsts.Colliders.wajcha3]
            });
            AttachObject();
            #region wajcha1
            // A false entry sets the lever to 0 degrees about z and both lid animations to frame
            // 0. A true entry tilts it to -20 degrees and shows frame 3. The same pattern repeats
            // for the other two levers.
            if (!WajchaStan[0]) {
                ManagerScript.CurrentScene.Colliders[GniazdoSzczurowConsts.Colliders.wajcha1].transform.localEulerAngles = new Vector3(0f, 0f, 0f);
                ManagerScript.CurrentScene.Animations[GniazdoSzczurowConsts.Animations.zamkniecie11].SetFrame(0);
                ManagerScript.CurrentScene.Animations[GniazdoSzczurowConsts.Animations.zamkniecie12].SetFrame(0);
            }
            else {
                ManagerScript.CurrentScene.Colliders[GniazdoSzczurowConsts.Colliders.wajcha1].transform.localEulerAngles = new Vector3(0f, 0f, -20f);
                ManagerScript.CurrentScene.Animations[GniazdoSzczurowConsts.Animations.zamkniecie11].SetFrame(3);
                ManagerScript.CurrentScene.Animations[GniazdoSzczurowConsts.Animations.zamkniecie12].SetFrame(3);
            }
            #endregion wajcha1
            #region wajcha2
            if (!WajchaStan[1]) {
                ManagerScript.CurrentScene.Colliders[GniazdoSzczurowConsts.Colliders.wajcha2].transform.localEulerAngles = new Vector3(0f, 0f, 0f);
                ManagerScript.CurrentScene.Animations[GniazdoSzczurowConsts.Animations.zamkniecie21].SetFrame(0);
                ManagerScript.CurrentScene.Animations[GniazdoSzczurowConsts.Animations.zamkniecie22].SetFrame(0);
            }
            else {
                ManagerScript.CurrentScene.Colliders[GniazdoSzczurowConsts.Colliders.wajcha2].transform.localEulerAngles = new Vector3(0f, 0f, -20f);
                ManagerScript.CurrentScene.Animations[GniazdoSzczurowConsts.Animations.zamkniecie21].SetFrame(3);
                ManagerScript.CurrentScene.Animations[GniazdoSzczurowConsts.Animations.zamkniecie22].SetFrame(3);
            }
            #endregion wajcha2
            #region wajcha3
            if (!WajchaStan[2]) {
                ManagerScript.CurrentScene.Colliders[GniazdoSzczurowConsts.Colliders.wajcha3].transform.localEulerAngles = new Vector3(0f, 0f, 0f);
                ManagerScript.CurrentScene.Animations[GniazdoSzczurowConsts.Animations.zamkniecie31].SetFrame(0);
                ManagerScript.CurrentScene.Animations[GniazdoSzczurowConsts.Animations.zamkniecie32].SetFrame(0);
            }
            else {
                ManagerScript.CurrentScene.Colliders[GniazdoSzczurowConsts.Colliders.wajcha3].transform.localEulerAngles = new Vector3(0f, 0f, -20f);
                ManagerScript.CurrentScene.Animations[GniazdoSzczurowConsts.Animations.zamkniecie31].SetFrame(3);
                ManagerScript.CurrentScene.Animations[GniazdoSzczurowConsts.Animations.zamkniecie32].SetFrame(3);
            }
            #endregion wajcha3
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
