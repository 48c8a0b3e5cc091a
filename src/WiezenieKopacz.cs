/*
 * NPC in the Wiezienie location built on KopaczPracujacyBase. StartEpisode2 spawns it, and
 * StartEpisode4 finishes it whether or not it had spawned. While it is spawned, Use plays its talk
 * cutscene and UseWith plays the generic KretesNoCanDo cutscene. Entering a location sets the NPC
 * up unless it is finished, and leaving detaches and then cleans its object.
 */
using UnityEngine;
using System.Linq;


[AdventureItem(AdventureItemType.WiezienieKopacz1)]
public class WiezenieKopacz : KopaczPracujacyBase
{
    public WiezenieKopacz() : base(Location.Wiezienie, AdventureItemType.WiezienieKopacz1)
    {
        CanHighlight = true;
    }

    public WiezenieKopacz(GameBinaryReader reader)
        : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

    /// <summary>
    /// This handler is empty; the Trigger attributes alone define the state changes.
    /// </summary>
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.NPCSpawned)]
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode4, AdventureState.NPCFinished)]
    [Trigger(AdventureState.NPCSpawned, AdventureTrigger.StartEpisode4, AdventureState.NPCFinished)]
    public void Epsiode2Transitions(StateEventArgs args)
    {
    }

    [Verb(AdventureVerb.Use, AdventureState.NPCSpawned)]
    public void Talk1(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(WiezienieConsts.Cutscenes.kopacz_talk1);
    }
    
    [Verb(AdventureVerb.UseWith, AdventureState.NPCSpawned)]
    public void UseWith1(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
    }

    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location)
    {
        InitItem(location);
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        DetachObject();
        CleanObject();
    }

    private void InitItem(Location location)
    {
        // In NPCFinished no object is initialised or layered; in any other state the NPC is set up
        // at kopaczStart and put on layer 24.
        if (CurrentState != AdventureState.NPCFinished)
        {
            InitNPC(WiezienieConsts.Objects.Kopacz, WiezienieConsts.Objects.kopaczStart,true);
            SetLayer(24);
        }
    }
}
