/*
 * Declares a desk item in the RuchOporu location that spawns with StartEpisode3 and becomes ready
 * with StartEpisode5. Each Use or UseWith handler first checks that the hero is walking the
 * Pomieszczenie_5 path and plays the generic refusal cutscene otherwise. In the ready state, Use
 * starts the magnifier-repair task and completes it once ROLupa is in RO_LupaLezy and
 * ROZarowka3Pom is finished. On entry, the Biurko collider is registered and its renderer is shown
 * only when the bulb item is finished.
 */
using System;
using UnityEngine;


[AdventureItem(AdventureItemType.ROBiurko5Pom)]
public class ROBiurko5Pom : AdventureItem
{
    /// <summary>
    /// Holds the index of the hero's current walker within the scene's Walkers array. Every handler
    /// recomputes it before use, so no value carries between calls, and Write does not persist it.
    /// </summary>
    private int pathId;

    /// <summary>
    /// New-game constructor for a highlightable item.
    /// </summary>
    public ROBiurko5Pom() : base(Location.RuchOporu, AdventureItemType.ROBiurko5Pom, ObjectType.Item, AdventureItemFlags.CanHighlight, null) { }
    public ROBiurko5Pom(GameBinaryReader reader) : base(reader) { }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

    #region Transitions
    /// <summary>
    /// |State|Trigger|Target state|Optional cutscene|
    /// </summary>
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode3, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.StartEpisode5, AdventureState.ItemReady)]
    public void ItemAllowedTransitions(StateEventArgs args)
    {

    }
    #endregion


    #region Verbs
    /// <summary>
    /// |State|Optional argument|Optional cutscene|Action|
    /// </summary> 
    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void PerformUse(VerbEventArgs args)
    { 
        // Array.IndexOf returns -1 when the walker is not in the array, and that also fails the
        // path check below.
        pathId = Array.IndexOf(ManagerScript.CurrentScene.Walkers, ManagerScript.CurrentHero.CurrentWalker);

        if (pathId != RuchOporuConsts.Paths.Pomieszczenie_5)
        {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
            return;
         }

        // The magnifier cutscene needs all three conditions: ROLupa spawned or in RO_LupaSprawna,
        // the meeting task done, and the capture trigger not yet enabled.
        if ((ManagerScript.CheckItemState(AdventureItemType.ROLupa, AdventureState.ItemSpawned) ||
            ManagerScript.CheckItemState(AdventureItemType.ROLupa, AdventureState.RO_LupaSprawna)) &&
             ManagerScript.TriggerEnabled(AdventureTrigger.Verb_E3_SpotkacRuchuOporuTask_Done) && 
             !ManagerScript.TriggerEnabled(AdventureTrigger.Verb_E3_RuchOporuPojmany))
        {
            CutsceneScript.PlayCutsceneOnce(RuchOporuConsts.Cutscenes.kretes_enter_modullupa);
        }
        else  
        {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
        }
    }

    [Verb(AdventureVerb.UseWith, AdventureState.ItemReady)]
    public void ItemReadyUseWith(VerbEventArgs args)
    {
        pathId = Array.IndexOf(ManagerScript.CurrentScene.Walkers, ManagerScript.CurrentHero.CurrentWalker);
        if (pathId != RuchOporuConsts.Paths.Pomieszczenie_5)
        {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
            return;
        }


        // Only two items get a response. The bulb always plays its cutscene. The magnifier plays
        // only in RO_LupaSprawna. Anything else is refused.
        if (args.UseWith.Item == AdventureItemType.ROZarowka3Pom)
        {
            CutsceneScript.PlayCutsceneOnce(RuchOporuConsts.Cutscenes.zarowka_na_lampka);
        }
        else if (args.UseWith.Item == AdventureItemType.ROLupa)
        {
            if (ManagerScript.CheckItemState(AdventureItemType.ROLupa, AdventureState.RO_LupaSprawna)) 
            {
                CutsceneScript.PlayCutsceneOnce(RuchOporuConsts.Cutscenes.lupa_lezy);
            }
            else
            {
                CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
            }
        }
        else
        {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
        }
    }

    [Verb(AdventureVerb.Use, AdventureState.ItemReady)]
    public void ItemReadyUse(VerbEventArgs args)
    {
        pathId = Array.IndexOf(ManagerScript.CurrentScene.Walkers, ManagerScript.CurrentHero.CurrentWalker);
        if (pathId != RuchOporuConsts.Paths.Pomieszczenie_5)
        {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
            return;
        }

        // The first Use on the correct path starts the repair task. The guard stops later uses
        // from firing the trigger again.
        if (!ManagerScript.TriggerEnabled(AdventureTrigger.Verb_E5_NaprawaLupaTask_Start))
        {
            ManagerScript.Trigger(AdventureTrigger.Verb_E5_NaprawaLupaTask_Start);
        }

        // Chooses a cutscene by two conditions. Both met gives the completion cutscene or
        // re-entry. Only the magnifier in place gives bez_zarowka. Only the bulb finished gives
        // bez_lupa. Neither gives disabled_modul_lupa.
        if (ManagerScript.CheckItemState(AdventureItemType.ROLupa, AdventureState.RO_LupaLezy) &&
            ManagerScript.CheckItemState(AdventureItemType.ROZarowka3Pom, AdventureState.ItemFinished))
        {
            
            // The first completion fires the Done trigger with modul_lupa_enter_2, and every later
            // Use plays kretes_enter_modullupa instead.
            if (!ManagerScript.TriggerEnabled(AdventureTrigger.Verb_E5_NaprawaLupaTask_Done))
            {
                ManagerScript.Trigger(AdventureTrigger.Verb_E5_NaprawaLupaTask_Done);
                CutsceneScript.PlayCutsceneOnce(RuchOporuConsts.Cutscenes.modul_lupa_enter_2);
            }
            else
            {
                CutsceneScript.PlayCutsceneOnce(RuchOporuConsts.Cutscenes.kretes_enter_modullupa);
            }           
        }            
        else if (ManagerScript.CheckItemState(AdventureItemType.ROLupa, AdventureState.RO_LupaLezy) )
        {
            CutsceneScript.PlayCutsceneOnce(RuchOporuConsts.Cutscenes.modul_lupa_bez_zarowka);           
        }
        else if (ManagerScript.CheckItemState(AdventureItemType.ROZarowka3Pom, AdventureState.ItemFinished))
        {
            CutsceneScript.PlayCutsceneOnce(RuchOporuConsts.Cutscenes.modul_lupa_bez_lupa);         
        }
        else
        {   
            CutsceneScript.PlayCutsceneOnce(RuchOporuConsts.Cutscenes.disabled_modul_lupa);
        }
    }
    #endregion
    #region Location handling
    /// <summary>
    /// |Location|Optional argument|
    /// </summary>
    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location)
    {
        // Initialises only on entry to this item's own location.
        if (location == ItemLocation)
        {
            InitItem();
        }
    }  
    
    
    private void InitItem()
    {
        // Registers the desk collider as this item's graphics before attaching.
        AddGraphicsObjects(new ObserverCollider[] {
            ManagerScript.CurrentScene.Colliders[RuchOporuConsts.Colliders.Biurko]
        });
        
        AttachObject();
        // ItemSpawned leaves the renderer as it is. States with no case here do nothing after the
        // attach.
        switch (CurrentState)
        {
            case AdventureState.ItemSpawned:
                break;
            case AdventureState.ItemReady:
                if (ManagerScript.CheckItemState(AdventureItemType.ROZarowka3Pom, AdventureState.ItemFinished))
                {
                    ManagerScript.CurrentScene.Colliders[RuchOporuConsts.Colliders.Biurko].renderer.enabled = true;
                }
                else ManagerScript.CurrentScene.Colliders[RuchOporuConsts.Colliders.Biurko].renderer.enabled = false;
                break;
        }
    }

    /// <summary>
    /// |Location|Optional argument|
    /// </summary>
    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        // Tears down on leaving any location, unlike EnterLocation, which checks the location.
        DetachObject();
        CleanObject();    
    }
    #endregion
}
