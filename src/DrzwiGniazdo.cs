/*
 * Drives the doors at GniazdoSzczurow by mapping each door collider to its scene DoorDescription
 * and keeping an array of 13 blocked flags. On each entry to the location the item is set to
 * ItemSpawned, the door colliders are copied out of the scene's collider array and the map is
 * rebuilt. A door click checks the blocked flag and then the hero's walk surface before it plays
 * that door's cutscene. Write and the reading constructor handle only the base item state.
 */
using System;
using System.Collections.Generic;
using System.Linq;

[AdventureItemAttribute(AdventureItemType.DrzwiGniazdo)]
public class DrzwiGniazdo : AdventureItem
{
    /// <summary>
    /// Rebuilt in InitItem on every entry; the keys are the door colliders from the scene's Doors
    /// list.
    /// </summary>
    private Dictionary<ObserverCollider, DoorDescription> doors;
    /// <summary>
    /// Blocked flags, indexed by a collider's position in the scene's collider array; checkDoor,
    /// setDoor and clearDoor read and write them directly.
    /// </summary>
    public bool[] DoorStan = new bool[13];

    public DrzwiGniazdo()
        : base(Location.GniazdoSzczurow, AdventureItemType.DrzwiGniazdo, ObjectType.Item, AdventureItemFlags.CanHighlight, null)
    {
        HintGizmo = AdventureManager.HintDoors;
    }

    public DrzwiGniazdo(GameBinaryReader reader)
        : base(reader) { }

    public bool checkDoor(int idx) { return DoorStan[idx]; }

    public void setDoor(int idx) { DoorStan[idx] = true; }

    public void clearDoor(int idx) { DoorStan[idx] = false; }

    public bool door_0
    {
        get { return DoorStan[0]; }
    }

    public bool door_1
    {
        get { return DoorStan[1]; }
    }

    public bool door_2
    {
        get { return DoorStan[2]; }
    }

    public bool door_3
    {
        get { return DoorStan[3]; }
    }

    public bool door_5
    {
        get { return DoorStan[5]; }
    }

    public bool door_4
    {
        get { return DoorStan[4]; }
    }

    public bool door_6
    {
        get { return DoorStan[6]; }
    }

    public bool door_7
    {
        get { return DoorStan[7]; }
    }

    public bool door_8
    {
        get { return DoorStan[8]; }
    }

    public bool door_9
    {
        get { return DoorStan[9]; }
    }

    public bool door_10
    {
        get { return DoorStan[10]; }
    }

    public bool door_11
    {
        get { return DoorStan[11]; }
    }

    public bool door_12
    {
        get { return DoorStan[12]; }
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode5, AdventureState.ItemSpawned)]
    public void AvailableTransitions(StateEventArgs args) { }

    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void Spawned_Use(VerbEventArgs args)
    {
        DoorDescription doorDescription;
        // The index is the position among all scene colliders, not among the doors alone, so it
        // must be below 13 to address DoorStan.
        int index = Array.IndexOf(ManagerScript.CurrentScene.Colliders, args.Source);
        if (DoorStan[index])
        {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.ReksioNoCanDo);
            return;
        }
        // A collider with no DoorDescription falls through, and nothing plays.
        if (doors.TryGetValue(args.Source, out doorDescription))
        {
            // The door's cutscene plays only when the hero stands on the walk surface recorded for
            // that door; anywhere else the refusal cutscene plays.
            if (ManagerScript.CurrentHero.CurrentWalker == ManagerScript.CurrentScene.Walkers[doorDescription.WalkSurfaceId])
            {
                CutsceneScript.PlayCutsceneOnce(doorDescription.CutsceneId);
            }
            else
            {
                CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.ReksioNoCanDo);
            }
        }
    }

    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location)
    {
        if (location == this.ItemLocation)
            InitItem();
    }

    private void InitItem()
    {
        // Sets the state on every entry, whatever state was loaded.
        this.CurrentState = AdventureState.ItemSpawned;
        if (CurrentState == AdventureState.ItemSpawned)
        {
            ObserverCollider[] doorColliders = new ObserverCollider[((GniazdoSzczurow)ManagerScript.CurrentScene).Doors.Length];
            // The door colliders must sit next to each other in the scene's collider array,
            // starting at CollidersDoorStart, with one collider for each entry in Doors.
            Array.Copy(ManagerScript.CurrentScene.Colliders, ((GniazdoSzczurow)ManagerScript.CurrentScene).CollidersDoorStart, doorColliders, 0, ((GniazdoSzczurow)ManagerScript.CurrentScene).Doors.Length);
            AddGraphicsObjects(doorColliders);
            doors = new Dictionary<ObserverCollider, DoorDescription>();
            foreach (DoorDescription description in ((GniazdoSzczurow)ManagerScript.CurrentScene).Doors)
            {
                // Dictionary.Add throws ArgumentException if two descriptions share a collider.
                doors.Add(description.DoorCollider, description);
            }
            AttachObject();
        }
        else
        {
            EnableItemDrzwi(false);
        }
    }

    private void EnableItemDrzwi(bool enable)
    {
        // Puts the main graphics object on layer 0 when enabled and on layer 12 otherwise.
        AdventureManager.SetLayer(this.MainGrahicsObject.gameObject, enable ? 0 : 12);
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        DetachObject();
        CleanObject();
    }
}
