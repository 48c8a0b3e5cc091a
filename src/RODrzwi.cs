/*
 * Gates walking through the location's internal doors according to game state. When the location
 * is entered with the item in ItemSpawned, InitItem registers the scene's door colliders as this
 * item's graphics and maps each collider to its DoorDescription. A Use click looks up the clicked
 * door and checks whether the hero stands on that door's walk surface. From that surface it plays
 * the door's own cutscene; from a neighbouring room it plays the cutscene numbered one below or
 * above. A PassageN check runs first, and when it refuses it plays its own refusal cutscene and
 * returns false.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[AdventureItem(AdventureItemType.RODrzwi)]
public class RODrzwi : AdventureItem
{
    /// <summary>
    /// The doors hint gizmo is assigned only in this constructor, not in the one that loads from a
    /// reader.
    /// </summary>
    public RODrzwi() :
        base(Location.RuchOporu, AdventureItemType.RODrzwi, ObjectType.Item, AdventureItemFlags.CanHighlight, null)
    {
        HintGizmo = AdventureManager.HintDoors;
    }

    public RODrzwi(GameBinaryReader reader) :
        base(reader)
    {
    }

    /// <summary>
    /// Nothing beyond the base item is saved: doors is rebuilt by InitItem on every entry, and
    /// pathId is recomputed on every Use.
    /// </summary>
    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

    /// <summary>
    /// Door collider to door description. It stays null until InitItem runs in ItemSpawned, and
    /// Dictionary.Add there throws if two doors share a collider.
    /// </summary>
    Dictionary<ObserverCollider, DoorDescription> doors;

    /// <summary>
    /// Index of the hero's current walker in the scene's Walkers array, or -1 when it is not in the
    /// array. It is overwritten at the start of every Use.
    /// </summary>
    int pathId;

    /// <summary>
    /// The attribute alone declares the item's only transition, from ItemNotSpawnedYet to
    /// ItemSpawned on StartEpisode3; the empty body adds nothing. Use answers and InitItem builds
    /// the door map only in ItemSpawned.
    /// </summary>
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode3, AdventureState.ItemSpawned)]
    public void AvailableTransitions(StateEventArgs args)
    {
    }

    [Verb(AdventureVerb.UseWith, AdventureState.ItemSpawned)]
    public void Spawned_UseWith(VerbEventArgs args)
    {
    }

    /// <summary>
    /// Guard for Colliders[0] from its own side and for Colliders[1] used from Pomieszczenie_1.
    /// Conditions are tested in order and the first match picks the refusal cutscene: the
    /// ROWlacznik2Pom test beats the ROEnter2Pom test, which beats the two StraznikRO states.
    /// Returns true only when none match.
    /// </summary>
    bool Passage0()
    {
        // ItemSpawned blocks as well, so the passage stays closed until ROWlacznik2Pom reaches a
        // state other than RO_Swiatlo2PomOff or ItemSpawned.
        if (ManagerScript.CheckItemState(AdventureItemType.ROWlacznik2Pom, AdventureState.RO_Swiatlo2PomOff) ||
            ManagerScript.CheckItemState(AdventureItemType.ROWlacznik2Pom, AdventureState.ItemSpawned))
        {
            CutsceneScript.PlayCutsceneOnce(RuchOporuConsts.Cutscenes.epizod2_swiatloOff2pom_talk_1);
            return false;
        }
        // ROEnter2Pom leaves ItemSpawned only on Verb_RO2Pom_FirstEnterDone, so this refusal
        // repeats until that trigger fires.
        if (ManagerScript.CheckItemState(AdventureItemType.ROEnter2Pom, AdventureState.ItemSpawned))
        {
            CutsceneScript.PlayCutsceneOnce(RuchOporuConsts.Cutscenes.pom2_enter_talk_1);
            return false;
        }
        if (ManagerScript.CheckItemState(AdventureItemType.StraznikRO, AdventureState.NPCSpawned))
        {
            CutsceneScript.PlayCutsceneOnce(RuchOporuConsts.Cutscenes.epizod5_door1PomStraznik_talk_1);
            return false;
        }
        if (ManagerScript.CheckItemState(AdventureItemType.StraznikRO, AdventureState.RO_StraznikNoticed))
        {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Same test as Passage5: refused with the generic cutscene while ROWlacznik3Pom is
    /// RO_Swiatlo3PomOff or still ItemSpawned.
    /// </summary>
    bool Passage2()
    {
        if (ManagerScript.CheckItemState(AdventureItemType.ROWlacznik3Pom, AdventureState.RO_Swiatlo3PomOff) ||
            ManagerScript.CheckItemState(AdventureItemType.ROWlacznik3Pom, AdventureState.ItemSpawned))
        {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Guard for Colliders[3] from its own side and for Colliders[2] used from Pomieszczenie_3.
    /// </summary>
    bool Passage3()
    {
        if (ManagerScript.CheckItemState(AdventureItemType.ROWlacznik2Pom, AdventureState.RO_Swiatlo2PomOff) ||
            ManagerScript.CheckItemState(AdventureItemType.ROWlacznik2Pom, AdventureState.ItemSpawned))
        {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
            return false;
        }
        // While StraznikRO is NPCSpawned the passage is always refused. The ROWlacznik3Pom state
        // only chooses the cutscene: the specific one when it is RO_Swiatlo3PomOn, the generic one
        // otherwise.
        if (ManagerScript.CheckItemState(AdventureItemType.StraznikRO, AdventureState.NPCSpawned))
        {
            if (ManagerScript.CheckItemState(AdventureItemType.ROWlacznik3Pom, AdventureState.RO_Swiatlo3PomOn))
            {
                CutsceneScript.PlayCutsceneOnce(RuchOporuConsts.Cutscenes.epizod5_door3PomStraznik_talk_1);
            }
            else
            {
                CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
            }
            return false;
        }
        if (ManagerScript.CheckItemState(AdventureItemType.StraznikRO, AdventureState.RO_StraznikNoticed))
        {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Same test as Passage7, on ROWlacznik4Pom.
    /// </summary>
    bool Passage4()
    {
        if (ManagerScript.CheckItemState(AdventureItemType.ROWlacznik4Pom, AdventureState.RO_Swiatlo4PomOff) ||
            ManagerScript.CheckItemState(AdventureItemType.ROWlacznik4Pom, AdventureState.ItemSpawned))
        {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
            return false;
        }
        return true;
    }

    bool Passage5()
    {
        if (ManagerScript.CheckItemState(AdventureItemType.ROWlacznik3Pom, AdventureState.RO_Swiatlo3PomOff) ||
            ManagerScript.CheckItemState(AdventureItemType.ROWlacznik3Pom, AdventureState.ItemSpawned))
        {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Refuses only in ROEnter5Pom's RO5Pom_FirstEnter and RO5Pom_SecondEnter states, each with its
    /// own cutscene. Every other state of that item lets the hero through, including
    /// ItemNotSpawnedYet and the Done states.
    /// </summary>
    bool Passage6()
    {

        if (ManagerScript.CheckItemState(AdventureItemType.ROEnter5Pom, AdventureState.RO5Pom_FirstEnter))
        {
            CutsceneScript.PlayCutsceneOnce(RuchOporuConsts.Cutscenes.epizod2_alfredofernando_talk_1);
            return false;
        }
        if (ManagerScript.CheckItemState(AdventureItemType.ROEnter5Pom, AdventureState.RO5Pom_SecondEnter))
        {
            CutsceneScript.PlayCutsceneOnce(RuchOporuConsts.Cutscenes.winda5pom_enter_talk_1);
            return false;
        }
        return true;
    }

    bool Passage7()
    {
        if (ManagerScript.CheckItemState(AdventureItemType.ROWlacznik4Pom, AdventureState.RO_Swiatlo4PomOff) ||
            ManagerScript.CheckItemState(AdventureItemType.ROWlacznik4Pom, AdventureState.ItemSpawned))
        {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
            return false;
        }
        return true;
    }

    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void Spawned_Use(VerbEventArgs args)
    {
        // This is computed before the lookup because the neighbouring-room branch dispatches on
        // it. A value of -1 matches no room and ends in the refusal.
        pathId = Array.IndexOf(ManagerScript.CurrentScene.Walkers, ManagerScript.CurrentHero.CurrentWalker);

        DoorDescription door;
        // A click on a collider missing from the map does nothing at all: no cutscene plays, not
        // even the final refusal.
        if (doors.TryGetValue(args.Source, out door))
        {
            // Own side: the hero is on the walk surface recorded in the door's description, so the
            // door's own CutsceneId plays once the matching PassageN allows it.
            if (ManagerScript.CurrentHero.CurrentWalker == ManagerScript.CurrentScene.Walkers[door.WalkSurfaceId])
            {
                if (args.Source == ManagerScript.CurrentScene.Colliders[0])
                {
                    if (Passage0())
                    {
                        CutsceneScript.PlayCutsceneOnce(door.CutsceneId);
                        return;
                    }
                }
                // From its own side Colliders[1] has no guard and always plays its cutscene.
                if (args.Source == ManagerScript.CurrentScene.Colliders[1])
                {
                    CutsceneScript.PlayCutsceneOnce(door.CutsceneId);
                    return;
                }
                if (args.Source == ManagerScript.CurrentScene.Colliders[2])
                {
                    if (Passage2())
                    {
                        CutsceneScript.PlayCutsceneOnce(door.CutsceneId);
                        return;
                    }
                }
                if (args.Source == ManagerScript.CurrentScene.Colliders[3])
                {
                    if (Passage3())
                    {
                        CutsceneScript.PlayCutsceneOnce(door.CutsceneId);
                        return;
                    }
                }
                if (args.Source == ManagerScript.CurrentScene.Colliders[4])
                {
                    if (Passage4())
                    {
                        CutsceneScript.PlayCutsceneOnce(door.CutsceneId);
                        return;
                    }
                }
                if (args.Source == ManagerScript.CurrentScene.Colliders[5])
                {
                    if (Passage5())
                    {
                        CutsceneScript.PlayCutsceneOnce(door.CutsceneId);
                        return;
                    }
                }
                if (args.Source == ManagerScript.CurrentScene.Colliders[6])
                {
                    if (Passage6())
                    {
                        CutsceneScript.PlayCutsceneOnce(door.CutsceneId);
                        return;
                    }
                }
                if (args.Source == ManagerScript.CurrentScene.Colliders[7])
                {
                    if (Passage7())
                    {
                        CutsceneScript.PlayCutsceneOnce(door.CutsceneId);
                        return;
                    }
                }
            }
            else
            {
                // Neighbouring room: each room accepts only certain colliders and plays the
                // cutscene numbered next to the door's own. For example, from Pomieszczenie_2 a
                // door with CutsceneId 12 plays 13 for Colliders[0], or 11 for Colliders[3] if
                // Passage2 allows it. The guard checked is the one for the paired collider; here
                // Colliders[1] uses Passage0.
                if (pathId == RuchOporuConsts.Paths.Pomieszczenie_1)
                {
                    if (args.Source == ManagerScript.CurrentScene.Colliders[1])
                    {
                        if (Passage0())
                        {
                            CutsceneScript.PlayCutsceneOnce(door.CutsceneId - 1);
                            return;
                        }
                    }
                }

                if (pathId == RuchOporuConsts.Paths.Pomieszczenie_2)
                {
                    if (args.Source == ManagerScript.CurrentScene.Colliders[0])
                    {
                        // From Pomieszczenie_2, Colliders[0] has no guard.
                        CutsceneScript.PlayCutsceneOnce(door.CutsceneId + 1);
                        return;
                    }

                    if (args.Source == ManagerScript.CurrentScene.Colliders[3])
                    {
                        if (Passage2())
                        {
                            CutsceneScript.PlayCutsceneOnce(door.CutsceneId - 1);
                            return;
                        }
                    }
                }

                if (pathId == RuchOporuConsts.Paths.Pomieszczenie_3)
                {
                    if (args.Source == ManagerScript.CurrentScene.Colliders[2])
                    {
                        if (Passage3())
                        {
                            CutsceneScript.PlayCutsceneOnce(door.CutsceneId + 1);
                            return;
                        }
                    }
                    if (args.Source == ManagerScript.CurrentScene.Colliders[5])
                    {
                        if (Passage4())
                        {
                            CutsceneScript.PlayCutsceneOnce(door.CutsceneId - 1);
                            return;
                        }
                    }
                }

                if (pathId == RuchOporuConsts.Paths.Pomieszczenie_4)
                {
                    if (args.Source == ManagerScript.CurrentScene.Colliders[4])
                    {
                        if (Passage5())
                        {
                            CutsceneScript.PlayCutsceneOnce(door.CutsceneId + 1);
                            return;
                        }
                    }
                    if (args.Source == ManagerScript.CurrentScene.Colliders[7])
                    {
                        if (Passage6())
                        {
                            CutsceneScript.PlayCutsceneOnce(door.CutsceneId - 1);
                            return;
                        }
                    }
                }

                if (pathId == RuchOporuConsts.Paths.Pomieszczenie_5)
                {
                    if (args.Source == ManagerScript.CurrentScene.Colliders[6])
                    {
                        if (Passage7())
                        {
                            CutsceneScript.PlayCutsceneOnce(door.CutsceneId + 1);
                            return;
                        }
                    }
                }
            }
            // Reached by every case that did not return. That covers a collider the current room
            // does not accept, a hero on a walker that matches no room, and a refusing PassageN
            // whose own cutscene was already requested.
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
        }
    }


    /// <summary>
    /// Runs on every location change; only this item's own location starts the setup.
    /// </summary>
    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location)
    {
        if (location == ItemLocation)
        {
            InitItem();
        }
    }

    /// <summary>
    /// Does nothing outside ItemSpawned, which leaves doors null and attaches no graphics; Use is
    /// bound only to that state.
    /// </summary>
    void InitItem()
    {
        if (CurrentState == AdventureState.ItemSpawned)
        {
            // The door colliders form a contiguous block of the scene's Colliders that starts at
            // CollidersDoorStart, one per Doors entry. For example, a start of 10 with 8 doors
            // copies Colliders[10] through [17]. Array.Copy throws if the block runs past the end
            // of the array.
            ObserverCollider[] result = new ObserverCollider[ManagerScript.CurrentScene.Doors.Length];
            Array.Copy(ManagerScript.CurrentScene.Colliders, ManagerScript.CurrentScene.CollidersDoorStart, result, 0, ManagerScript.CurrentScene.Doors.Length);

            AddGraphicsObjects(result);

            // A fresh map on each entry keys lookups by the collider objects of the scene that is
            // loaded now.
            doors = new Dictionary<ObserverCollider, DoorDescription>();

            foreach (DoorDescription door in ManagerScript.CurrentScene.Doors)
            {
                doors.Add(door.DoorCollider, door);
            }

            AttachObject();
        }
    }


    public override bool IsHintObjectVisible(ObserverCollider collider)
    {
        return base.IsHintObjectVisible(collider);
    }

    /// <summary>
    /// The location argument is ignored, so the item is detached and cleaned on any leave;
    /// EnterLocation rebuilds it on return.
    /// </summary>
    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        DetachObject();
        CleanObject();
    }
}
