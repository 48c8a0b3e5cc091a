/*
 * Makes a flag respond to Use. From walk surface Pomieszczenie_3 it plays its own cutscene, and
 * from anywhere else the generic refusal. It spawns on StartEpisode3, registers the Flaga3Pom
 * collider when the location is entered and detaches when the location is left.
 */
using System;
using UnityEngine;

[AdventureItem(AdventureItemType.ROFlaga3Pom)]
public class ROFlaga3Pom : AdventureItem
{
    public ROFlaga3Pom() :
        base(Location.RuchOporu, AdventureItemType.ROFlaga3Pom, ObjectType.Item, AdventureItemFlags.CanHighlight, null)
    {
    }

    public ROFlaga3Pom(GameBinaryReader reader) :
        base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

    int pathId;

    /// <summary>
    /// This is the only transition, and Use is bound only to ItemSpawned, so the flag has no
    /// further states.
    /// </summary>
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode3, AdventureState.ItemSpawned)]
    public void AvailableTransitions(StateEventArgs args)
    {
    }

    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void Spawned_Use(VerbEventArgs args)
    {
        // If the hero's walker is not in Walkers the index is -1, which also takes the refusal
        // branch.
        pathId = Array.IndexOf(ManagerScript.CurrentScene.Walkers, ManagerScript.CurrentHero.CurrentWalker);

        if (pathId != RuchOporuConsts.Paths.Pomieszczenie_3)
        {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
        }
        else
        {
            CutsceneScript.PlayCutsceneOnce(RuchOporuConsts.Cutscenes.flaga_talk_1);
        }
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
        AddGraphicsObjects(ManagerScript.CurrentScene.Colliders[RuchOporuConsts.Colliders.Flaga3Pom]);

        AttachObject();
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        DetachObject();
        CleanObject();
    }
}
