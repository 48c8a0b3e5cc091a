/*
 * Lucinda NPC in Wiezienie: the LucindaPukPuk trigger spawns her, completion of the FormularzKit
 * task finishes her from either NPCSpawned or NPCLucindaTalk2Finished, and StartEpisode3 jumps
 * straight from not spawned to NPCFinished. Her layer and the z position of the
 * PodkladkaPodOkienko scene object depend on state. Entering NPCSpawned while present, or entering
 * the location in any other state, uses layer 22. The not-spawned and finished states use layer 12
 * and set the object to a lower z.
 */
using UnityEngine;
using System.Linq;

[AdventureItem(AdventureItemType.WiezienieLucinda)]
public class WiezienieLucinda : LucindaBase
{
    public WiezienieLucinda() : base(Location.Wiezienie,AdventureItemType.WiezienieLucinda)
    {
        CanHighlight = true;
    }

    public WiezienieLucinda(GameBinaryReader reader)
        : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.Verb_LucindaPukPuk, AdventureState.NPCSpawned)]
    [Trigger(AdventureState.NPCSpawned, AdventureTrigger.Verb_E2_FormularzKitTask_Done, AdventureState.NPCFinished)]
    [Trigger(AdventureState.NPCLucindaTalk2Finished, AdventureTrigger.Verb_E2_FormularzKitTask_Done, AdventureState.NPCFinished)]
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode3, AdventureState.NPCFinished)]
    public void AvailableTransitions(StateEventArgs args)
    {

    }

    //okiennice przy pojawieniu
    [State(AdventureState.NPCSpawned, StateMode.Enter)]
    public void OkienniceClose(StateEventArgs args)
    {
        // Only acts when the manager's current location is this item's location, so the scene
        // object lookup below is not attempted anywhere else.
        if (AdventureManager.Instance.CurrentLocation == ItemLocation)
        {
            SetLayer(22);
            //uniesienie obiektu zakrywajacego dziureczke
            
            Vector3 pos = ManagerScript.CurrentScene.SceneObjects[WiezienieConsts.Objects.PodkladkaPodOkienko].transform.localPosition;
            // Only z changes; x and y are copied back unchanged because localPosition is a Vector3
            // struct that has to be reassigned as a whole.
            pos.z = 33.4748f;
            ManagerScript.CurrentScene.SceneObjects[WiezienieConsts.Objects.PodkladkaPodOkienko].transform.localPosition = pos;
        }
    }

    [Verb(AdventureVerb.Use, AdventureState.NPCSpawned)]
    public void Talk1(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(WiezienieConsts.Cutscenes.LucindaTalk2);
    }

    [Verb(AdventureVerb.UseWith, AdventureState.NPCSpawned)]
    public void UseWith1(VerbEventArgs args)
    {
        // Burak and Cebula share one reaction, FormularzKit gets its own, and any other item falls
        // back to KretesNoCanDo.
        if (args.UseWith.Item == AdventureItemType.Burak || args.UseWith.Item == AdventureItemType.Cebula)
        {
            CutsceneScript.PlayCutsceneOnce(WiezienieConsts.Cutscenes.LucindaUseWarzywo);
        }
        else if (args.UseWith.Item == AdventureItemType.FormularzKit)
        {
            CutsceneScript.PlayCutsceneOnce(WiezienieConsts.Cutscenes.LucindaUseFormularz);
        }
        else
        {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
        }
    }

    [Verb(AdventureVerb.Use, AdventureState.NPCFinished)]
    public void Talk2(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(WiezienieConsts.Cutscenes.LucindaTalk3);
    }

    [Verb(AdventureVerb.UseWith, AdventureState.NPCFinished)]
    public void UseWith2(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
    }

    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location)
    {
        InitItem(location);
    }

    [Verb(AdventureVerb.LeaveLocation,AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        DetachObject();
        CleanObject();
    }

    private void InitItem(Location location)
    {
        // The NPC is initialised in every state; the branch below only picks the layer and
        // position.
        InitNPC(WiezienieConsts.Objects.LucindaObject, WiezienieConsts.Objects.lucindaStart);
        // The not-spawned and finished states both use layer 12 and set z to 29.6. Any other
        // state, for example NPCLucindaTalk2Finished, gets layer 22 and leaves the object wherever
        // the scene has it.
        if (CurrentState == AdventureState.NPCFinished || CurrentState == AdventureState.ItemNotSpawnedYet)
        {
            SetLayer(12);
            Vector3 pos = ManagerScript.CurrentScene.SceneObjects[WiezienieConsts.Objects.PodkladkaPodOkienko].transform.localPosition;
            pos.z = 29.6f;
            ManagerScript.CurrentScene.SceneObjects[WiezienieConsts.Objects.PodkladkaPodOkienko].transform.localPosition = pos;
        }
        else
        {
            SetLayer(22);
        }
    }
}
