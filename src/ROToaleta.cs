/*
 * Runs the toilet in the hideout, whose story goes from spawned to an active flush and then to an
 * open secret passage. The two state Enter handlers switch colliders as each step happens.
 * InitItem repeats the matching switch when the hero enters the location, so the scene looks the
 * same on a later visit. In the later states the toilet's own main graphic stays hidden, and the
 * flush and passage colliders take over.
 */
using System.Linq;
using UnityEngine;

[AdventureItemAttribute(AdventureItemType.ROToaleta)]
public class ROToaleta : AdventureItem
{
    public ROToaleta()
        : base(Location.RuchOporu, AdventureItemType.ROToaleta, ObjectType.Item, AdventureItemFlags.CanHighlight)
    {        
    }

    public ROToaleta(GameBinaryReader reader)
        : base(reader)
    {        
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);        
    }
    #region Transitions
    /// <summary>
    /// The body is empty, and the attributes fix the order: the passage can only open from
    /// RO_SpluczkaActive, never straight from ItemSpawned.
    /// </summary>
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_ROToaletaSpluczka_Active, AdventureState.RO_SpluczkaActive)]
    [Trigger(AdventureState.RO_SpluczkaActive, AdventureTrigger.Verb_ROTajnePrzejscie_Active, AdventureState.RO_TajnePrzejscieActive)]
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode3, AdventureState.ItemSpawned)]
    public void AvailableTransitions(StateEventArgs args)
    {
        
    }

    /// <summary>
    /// Unlike the other items, this Use has no room check and plays the same talk cutscene from any
    /// walker. The later states have no Use handler here.
    /// </summary>
    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void Spawned_Use(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(RuchOporuConsts.Cutscenes.epizod2_toaletaSedes_talk_1);      
    }

    [State(AdventureState.RO_SpluczkaActive, StateMode.Enter)]
    public void ActiveSpluczka(StateEventArgs args)
    {        
        ManagerScript.CurrentScene.Colliders[RuchOporuConsts.Colliders.ToaletaSpluczka].gameObject.SetActiveRecursively(true); 
        // Hides the seat graphic registered in InitItem, so only the flush collider remains
        // clickable.
        MainGrahicsObject.gameObject.SetActiveRecursively(false);        
    }

    [State(AdventureState.RO_TajnePrzejscieActive, StateMode.Enter)]
    public void ActiveTajnePrzejscie(StateEventArgs args)
    {
        ManagerScript.CurrentScene.Colliders[RuchOporuConsts.Colliders.ToaletaSpluczka].gameObject.SetActiveRecursively(false);
        MainGrahicsObject.gameObject.SetActiveRecursively(false);
        ManagerScript.CurrentScene.Colliders[RuchOporuConsts.Colliders.TajnePrzejscie].gameObject.SetActiveRecursively(true);
        // Collider 1 is switched on together with the passage collider here, and is hidden with it
        // in InitItem's earlier states.
        ManagerScript.CurrentScene.Colliders[1].gameObject.SetActiveRecursively(true);
    }

    #endregion // Transitions

    #region InitItem/CleanItem

    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location)
    {
        if (location == this.ItemLocation)
        {
            InitItem();
        }
    }

    private void InitItem()
    {
        AddGraphicsObjects(new ObserverCollider[] { ManagerScript.CurrentScene.Colliders[RuchOporuConsts.Colliders.ToaletaSedes] });
        AttachObject();

        // In ItemSpawned the seat stays visible while both later colliders and collider 1 are
        // hidden. ItemNotSpawnedYet matches no case and changes nothing.
        switch (CurrentState)
        {
            case AdventureState.ItemSpawned:
                ManagerScript.CurrentScene.Colliders[RuchOporuConsts.Colliders.ToaletaSpluczka].gameObject.SetActiveRecursively(false);
                ManagerScript.CurrentScene.Colliders[RuchOporuConsts.Colliders.TajnePrzejscie].gameObject.SetActiveRecursively(false);
                ManagerScript.CurrentScene.Colliders[1].gameObject.SetActiveRecursively(false);
                break;

            case AdventureState.RO_SpluczkaActive:
                MainGrahicsObject.gameObject.SetActiveRecursively(false);
                ManagerScript.CurrentScene.Colliders[RuchOporuConsts.Colliders.TajnePrzejscie].gameObject.SetActiveRecursively(false);
                ManagerScript.CurrentScene.Colliders[1].gameObject.SetActiveRecursively(false);
                break;

            case AdventureState.RO_TajnePrzejscieActive:
                MainGrahicsObject.gameObject.SetActiveRecursively(false);
                ManagerScript.CurrentScene.Colliders[RuchOporuConsts.Colliders.ToaletaSpluczka].gameObject.SetActiveRecursively(false);
                // On entry in the passage state the Toaleta scene object is hidden as well, which
                // the live Enter handler does not do.
                ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Toaleta].gameObject.SetActiveRecursively(false);                
                break;
        }
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        DetachObject();
        CleanObject();
    }
    #endregion // Init/Clean Item
}
