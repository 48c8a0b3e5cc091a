/*
 * Runs a multi-step item whose scene visuals follow its state. In Episode5 the item is in
 * RO_LupaZepsuta. Using it from Pomieszczenie_5 starts a task and plays the take cutscene, and
 * Verb_ROLupaTake moves it into RO_LupaTaken. While taken it can be combined with ROSoczewka;
 * Verb_ROLupaSprawna then leads to RO_LupaSprawna, and Verb_ROLupaLezy to RO_LupaLezy. State-enter
 * handlers switch the LupaZepsuta collider and the LupaSprawna object on each transition, and
 * InitItem reapplies the same visibility when the location is re-entered.
 */
using System;
using UnityEngine;

[AdventureItem(AdventureItemType.ROLupa)]
public class ROLupa : AdventureItem
{
    public ROLupa() :
        base(Location.RuchOporu, AdventureItemType.ROLupa, ObjectType.Item, AdventureItemFlags.CanHighlight, 29)
    {
    }

    public ROLupa(GameBinaryReader reader) :
        base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

    /// <summary>
    /// Walker index of the hero, or -1 when absent; recomputed on each Use.
    /// </summary>
    int pathId;

    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode3, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.StartEpisode5, AdventureState.RO_LupaZepsuta)]
    [Trigger(AdventureState.RO_LupaSprawna, AdventureTrigger.Verb_ROLupaLezy, AdventureState.RO_LupaLezy)]
    [Trigger(AdventureState.RO_LupaZepsuta, AdventureTrigger.Verb_ROLupaTake, AdventureState.RO_LupaTaken)]
    public void ItemAllowedTransitions(StateEventArgs args)
    {
    }

    [Verb(AdventureVerb.Use, AdventureState.RO_LupaZepsuta)]
    public void ZepsutaUse(VerbEventArgs args)
    {
        pathId = Array.IndexOf(ManagerScript.CurrentScene.Walkers, ManagerScript.CurrentHero.CurrentWalker);

        if (pathId != RuchOporuConsts.Paths.Pomieszczenie_5)
        {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
        }
        else
        {
            // The TriggerEnabled check makes the task start fire at most once over repeated uses.
            // The take cutscene plays every time.
            if (!ManagerScript.TriggerEnabled(AdventureTrigger.Verb_E5_NaprawaLupaTask_Start))
            {
                ManagerScript.Trigger(AdventureTrigger.Verb_E5_NaprawaLupaTask_Start);
            }

            CutsceneScript.PlayCutsceneOnce(RuchOporuConsts.Cutscenes.epizod2_lupa_take_1);
        }
    }

    /// <summary>
    /// Entering RO_LupaTaken hides both the LupaZepsuta collider and the LupaSprawna object.
    /// RO_LupaSprawna does the same, and RO_LupaLezy shows LupaSprawna again.
    /// </summary>
    [State(AdventureState.RO_LupaTaken, StateMode.Enter)]
    public void LupaTaken(StateEventArgs args)
    {
        ManagerScript.CurrentScene.Colliders[RuchOporuConsts.Colliders.LupaZepsuta].gameObject.SetActiveRecursively(false);
        ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.LupaSprawna].gameObject.SetActiveRecursively(false);
    }

    [State(AdventureState.RO_LupaSprawna, StateMode.Enter)]
    public void LupaSprawna(StateEventArgs args)
    {
        ManagerScript.CurrentScene.Colliders[RuchOporuConsts.Colliders.LupaZepsuta].gameObject.SetActiveRecursively(false);
        ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.LupaSprawna].gameObject.SetActiveRecursively(false);
    }

    [State(AdventureState.RO_LupaLezy, StateMode.Enter)]
    public void LupaLezy(StateEventArgs args)
    {
        ManagerScript.CurrentScene.Colliders[RuchOporuConsts.Colliders.LupaZepsuta].gameObject.SetActiveRecursively(false);
        ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.LupaSprawna].gameObject.SetActiveRecursively(true);
    }

    [Verb(AdventureVerb.InventoryUseWith, AdventureState.RO_LupaTaken)]
    public void InventoryUseWith(VerbEventArgs args)
    {
        // Only ROSoczewka combines with it; any other inventory item gets the generic can't-mix
        // cutscene.
        if (args.UseWith.Item == AdventureItemType.ROSoczewka)
        {
            CutsceneScript.PlayCutsceneOnce(RuchOporuConsts.Cutscenes.lupa_soczewka_mix);
        }
        else
        {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesCantMix);
        }
    }

    [Trigger(AdventureState.RO_LupaTaken, AdventureTrigger.Verb_ROLupaSprawna, AdventureState.RO_LupaSprawna)]
    public void ItemMix(StateEventArgs args)
    {
        // On the transition from RO_LupaTaken to RO_LupaSprawna, the first UIFrames entry becomes
        // 28.
        UIFrames[0] = 28;
    }

    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location)
    {
        if (location == ItemLocation)
        {
            InitItem();
        }
    }

    void InitItem()
    {
        // Once the item has finished, graphics and attachment are skipped. The switch below still
        // sets visibility from the state.
        if (!HasFinished)
        {
            AddGraphicsObjects(ManagerScript.CurrentScene.Colliders[RuchOporuConsts.Colliders.LupaZepsuta]);

            AttachObject();
        }

        // Matches the state-enter handlers so visibility is right when the scene loads in a state
        // reached earlier. In ItemSpawned the collider is hidden and LupaSprawna is shown. Use is
        // bound only to RO_LupaZepsuta, which comes with StartEpisode5.
        switch (CurrentState)
        {
            case AdventureState.ItemSpawned:
                ManagerScript.CurrentScene.Colliders[RuchOporuConsts.Colliders.LupaZepsuta].gameObject.SetActiveRecursively(false);
                ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.LupaSprawna].gameObject.SetActiveRecursively(true);
                break;
            case AdventureState.RO_LupaZepsuta:
                ManagerScript.CurrentScene.Colliders[RuchOporuConsts.Colliders.LupaZepsuta].gameObject.SetActiveRecursively(true);
                ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.LupaSprawna].gameObject.SetActiveRecursively(false);
                break;
            case AdventureState.RO_LupaTaken:
            case AdventureState.RO_LupaSprawna:
                ManagerScript.CurrentScene.Colliders[RuchOporuConsts.Colliders.LupaZepsuta].gameObject.SetActiveRecursively(false);
                ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.LupaSprawna].gameObject.SetActiveRecursively(false);
                break;
            case AdventureState.RO_LupaLezy:
                ManagerScript.CurrentScene.Colliders[RuchOporuConsts.Colliders.LupaZepsuta].gameObject.SetActiveRecursively(false);
                ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.LupaSprawna].gameObject.SetActiveRecursively(true);
                break;
        }
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        DetachObject();
        CleanObject();
    }
}
