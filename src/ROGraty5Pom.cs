/*
 * Shows one of the three scene objects graty1, graty2 and graty3 to match the item's state each
 * time the location is entered. The state moves from State_1 to State_2 and then to State_3 as
 * episode and story triggers fire. The switch reads only CurrentState, so a change of state takes
 * effect on the next entry, not while the player is in the location.
 */
using UnityEngine;

[AdventureItem(AdventureItemType.ROGraty5Pom)]
public class ROGraty5Pom : AdventureItem
{
    public ROGraty5Pom() :
        base(Location.RuchOporu, AdventureItemType.ROGraty5Pom, ObjectType.Item, AdventureItemFlags.Default, null)
    {
    }

    public ROGraty5Pom(GameBinaryReader reader) :
        base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

    /// <summary>
    /// StartEpisode3 gives ROGratyPom5_State_1, and Verb_E3_RuchOporuPojmany moves it to State_2.
    /// StartEpisode5 sets State_3 both from State_2 and, through the Any rule, from every other
    /// state.
    /// </summary>
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode3, AdventureState.ROGratyPom5_State_1)]
    [Trigger(AdventureState.ROGratyPom5_State_2, AdventureTrigger.StartEpisode5, AdventureState.ROGratyPom5_State_3)]
    [Trigger(AdventureState.Any, AdventureTrigger.StartEpisode5, AdventureState.ROGratyPom5_State_3)]
    [Trigger(AdventureState.ROGratyPom5_State_1, AdventureTrigger.Verb_E3_RuchOporuPojmany, AdventureState.ROGratyPom5_State_2)]
    public void ItemAllowedTransitions(StateEventArgs args)
    {
    }

    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void PerformUse(VerbEventArgs args)
    {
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
        // All three objects are hidden first, so exactly one remains visible in the three known
        // states. Any other state, such as ItemNotSpawnedYet, leaves all three hidden.
        AttachObject();
        ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.graty1].SetActiveRecursively(false);
        ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.graty2].SetActiveRecursively(false);
        ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.graty3].SetActiveRecursively(false);

        switch (CurrentState)
        {
            case AdventureState.ROGratyPom5_State_1:
                ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.graty1].SetActiveRecursively(true);
                break;
            case AdventureState.ROGratyPom5_State_2:
                ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.graty2].SetActiveRecursively(true);
                break;
            case AdventureState.ROGratyPom5_State_3:
                ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.graty3].SetActiveRecursively(true);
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
