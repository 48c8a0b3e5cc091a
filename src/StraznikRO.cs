/*
 * Declares a guard NPC in the RuchOporu location that spawns with StartEpisode5 and moves to
 * RO_StraznikNoticed when Verb_ROStraznikNoticed fires. On entering a location it sets up the
 * guard on the Pomieszczenie_2 path, but only during Episode5. Leaving a location always detaches
 * and cleans up.
 */
using UnityEngine;

/// <summary>
/// NPC 
/// </summary>
[AdventureItem(AdventureItemType.StraznikRO)]
public class StraznikRO : StraznikBase
{
    public StraznikRO() : base(Location.RuchOporu, AdventureItemType.StraznikRO) { }
    public StraznikRO(GameBinaryReader reader) : base(reader) { }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

    #region Transitions
    /// <summary>
    /// |State|Trigger|Target state|Optional cutscene|
    /// </summary>
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode5, AdventureState.NPCSpawned)]
    [Trigger(AdventureState.NPCSpawned, AdventureTrigger.Verb_ROStraznikNoticed, AdventureState.RO_StraznikNoticed)]   
    public void Epsiode5(StateEventArgs args)
    {

    }
    #endregion

    #region Location handling
    /// <summary>
    /// |Location|Optional argument|
    /// </summary>
    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location)
    {
        // Runs for any location, and the episode check inside decides whether anything happens.
        InitItem(location);   
    }
    /// <summary>
    /// |Location|Optional argument|
    /// </summary>
    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        // Runs even when InitItem returned early outside Episode5.
        DetachObject();
        CleanObject();
    }
    #endregion



    #region Item Logic
    private void InitItem(Location location)
    {
        Episode episode = ManagerScript.CurrentEpisode;
        // In any other episode nothing is initialised, so no NPC object is set up.
        if (episode != Episode.Episode5)return;       
        InitNPC(RuchOporuConsts.Objects.Straznik, RuchOporuConsts.Objects.straznikStart,1060);
        UpdateSettings(RuchOporuConsts.Paths.Pomieszczenie_2);   
    }
    #endregion	
}
