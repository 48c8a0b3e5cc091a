/*
 * Single-collider pickup, spawned when episode 4 starts and moved to ItemTaken by Verb_PiorkoUse,
 * at which point its scene collider is switched off. Using it while spawned only plays the
 * PiorkoTake cutscene; this class never fires Verb_PiorkoUse itself. On entry the collider is
 * attached in ItemSpawned and hidden in any other state, so a taken item stays gone after a
 * reload. Hint markers are built the same way as for the tentacle items.
 */
using System.Collections.Generic;
using UnityEngine;


[AdventureItem(AdventureItemType.Piorko)]
public class Piorko : AdventureItem
{
    public Piorko() : base(Location.WnetrzeWeza, AdventureItemType.Piorko, ObjectType.Item, AdventureItemFlags.CanHighlight, 75)
    {
    }

    public Piorko(GameBinaryReader reader) : base(reader)
    {
    }

    /// <summary>
    /// Adds no fields; the saved form is the base data only.
    /// </summary>
    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

    /// <summary>
    /// State table carried by the attributes; the empty body holds no logic.
    /// </summary>
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode4, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_PiorkoUse, AdventureState.ItemTaken)]
    public void ItemAllowedTransitions(StateEventArgs args)
    {
    }

    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void PerformVerb(VerbEventArgs args)
    {
        // Plays through CutsceneManager.Instance and does not look at the returned status.
        CutsceneManager.Instance.PlayCutsceneOnce(WWConsts.Cutscenes.PiorkoTake);
    }

    /// <summary>
    /// Hides the collider at the moment of taking; InitItem repeats this on later entries.
    /// </summary>
    [State(AdventureState.ItemTaken, StateMode.Enter)]
    public void DisableCollider(StateEventArgs args)
    {
        ManagerScript.CurrentScene.Colliders[WWConsts.Colliders.Piorko].gameObject.SetActiveRecursively(false);
    }
    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location)
    {
        if (location == ItemLocation)
        {
            InitItem();
        }
    }

    private void InitItem()
    {
        // Any state other than ItemSpawned, including ItemNotSpawnedYet, hides the collider and
        // attaches nothing.
        if (CurrentState == AdventureState.ItemSpawned)
        {
            AddGraphicsObjects(ManagerScript.CurrentScene.Colliders[WWConsts.Colliders.Piorko]);
            AttachObject();
        }
        else
        {
            ManagerScript.CurrentScene.Colliders[WWConsts.Colliders.Piorko].gameObject.SetActiveRecursively(false);
        }
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        // Detach and clean run in every state, so each entry starts again from InitItem.
        DetachObject();
        CleanObject();
    }

    /// <summary>
    /// Same marker placement as MackiRuchome.CreateHintUI, but visibility uses the inherited
    /// IsHintObjectVisible.
    /// </summary>
    override public bool CreateHintUI(List<Animation2D> anns)
    {
        if (GraphicsObjects == null || GraphicsObjects.Length == 0)
        {
            return false;
        }
        int before = anns.Count;
        
        Object hintPrefab = ManagerScript.HintPrefabs[HintGizmo];

        for (int i = 0; i < GraphicsObjects.Length; ++i)
        {
            if (!IsHintObjectVisible(GraphicsObjects[i]))
            {
                continue;
            }

            Vector3 position = GraphicsObjects[i].transform.position;
            // Shifted by HintUILocalPositionDelta along its own axes before the flag offsets are
            // applied.
            GameObject uiEntry = Object.Instantiate(hintPrefab, position, ManagerScript.Swiat2D.transform.localRotation) as GameObject;
            uiEntry.transform.Translate(HintUILocalPositionDelta);
            position = uiEntry.transform.localPosition;
            Bounds bounds = GraphicsObjects[i].collider.bounds;

            // Half-size offsets come from the collider's bounds and add up when several flags are
            // set.
            if ((ItemFlags & AdventureItemFlags.DownHalfY) == AdventureItemFlags.DownHalfY)
            {
                position.y = position.y - bounds.size.y / 2f;
            }
            if ((ItemFlags & AdventureItemFlags.UpHalfY) == AdventureItemFlags.UpHalfY)
            {
                position.y = position.y + bounds.size.y / 2f;
            }
            if ((ItemFlags & AdventureItemFlags.LeftHalfX) == AdventureItemFlags.LeftHalfX)
            {
                position.x = position.x - bounds.size.x / 2f;
            }
            if ((ItemFlags & AdventureItemFlags.RightHalfX) == AdventureItemFlags.RightHalfX)
            {
                position.x = position.x + bounds.size.x / 2f;
            }
            uiEntry.transform.localPosition = position;
            uiEntry.transform.localScale = new Vector3(0f, 0f, 1f);
       
            // Set after positioning so Unity keeps the computed world placement.
            uiEntry.transform.parent = GraphicsObjects[i].transform;
            anns.Add(uiEntry.GetComponent(typeof(Animation2D)) as Animation2D);
        }

        return anns.Count > before;
    }
}
