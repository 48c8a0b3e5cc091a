/*
 * Records which of the three props have been put on the wall as bit flags, saves them with the
 * item, and moves the wall through its states from episode start to finished. Each Put trigger
 * adds a flag when ItemState1 is entered. SetItemStates then shows the matching scene objects.
 * Once all three flags are set, the automatic cutscene is queued. Entering the location rebuilds
 * the collider and props from the saved state, and leaving detaches them.
 */
using UnityEngine;

[AdventureItemAttribute(AdventureItemType.ScianaWiezienie)]
public class ScianaWiezienie : AdventureItem
{
    /// <summary>
    /// Mask of all three props; the machine counts as complete only when every one of these bits is
    /// set, whatever other bits hold.
    /// </summary>
    public static readonly MaszynaFlags MaszynaReady = (MaszynaFlags.Sprej | MaszynaFlags.Znak | MaszynaFlags.Syrena);
    /// <summary>
    /// Saved as an Int32 after the base data, so the reader constructor must read it at the same
    /// position.
    /// </summary>
    protected MaszynaFlags maszynaFlags;

    public ScianaWiezienie()
        : base(Location.Wiezienie, AdventureItemType.ScianaWiezienie, ObjectType.Item, AdventureItemFlags.CanHighlight, null)
    {
        maszynaFlags =  MaszynaFlags.Pusta;
    }

    public ScianaWiezienie(GameBinaryReader reader)
        : base(reader)
    {
        maszynaFlags = (MaszynaFlags)reader.ReadInt32();
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
        writer.Write((int)maszynaFlags);
    }

    /// <summary>
    /// These attributes alone define the transitions. Episode 3 spawns the wall and finding Reksio
    /// moves it to ItemState1. The three Put triggers loop ItemState1 back to itself, which is how
    /// they reach CzyMaszynaSkonczona. Both done triggers, in either order, lead through ItemState2
    /// to ItemFinished. Episode 5 on an unspawned wall goes straight to ItemFinished.
    /// </summary>
    [Trigger(AdventureState.ItemState1, AdventureTrigger.Verb_E3_DziuraWMurze_Done, AdventureState.ItemState2)]
    [Trigger(AdventureState.ItemState1, AdventureTrigger.Verb_WiezienieSyrenaPut, AdventureState.ItemState1)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_ReksioWiezienieOdnaleziony, AdventureState.ItemState1)]
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode3, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode5, AdventureState.ItemFinished)]
    [Trigger(AdventureState.ItemState1, AdventureTrigger.Verb_WiezienieSprejPut, AdventureState.ItemState1)]
    [Trigger(AdventureState.ItemState1, AdventureTrigger.Verb_E3_UwolnicReksiaTask_Done, AdventureState.ItemState2)]
    [Trigger(AdventureState.ItemState2, AdventureTrigger.Verb_E3_UwolnicReksiaTask_Done, AdventureState.ItemFinished)]
    [Trigger(AdventureState.ItemState2, AdventureTrigger.Verb_E3_DziuraWMurze_Done, AdventureState.ItemFinished)]
    [Trigger(AdventureState.ItemState1, AdventureTrigger.Verb_WiezienieZnakPut, AdventureState.ItemState1)]
    public void Epsiode3(StateEventArgs args)
    {
    }
    
    [State(AdventureState.ItemState1, StateMode.Enter)]
    public void CzyMaszynaSkonczona(StateEventArgs args)
    {
        // Layer 0 is set only on the arrival from ItemSpawned and only while the player is here;
        // it replaces the layer 2 that InitItem gives a spawned wall.
        if (ManagerScript.CurrentLocation == Location.Wiezienie && args.Trigger == AdventureTrigger.Verb_ReksioWiezienieOdnaleziony)
        {
            SetLayer(0);
        }

        // OR-ing makes a repeated Put harmless, because the bit is already set and nothing else
        // changes.
        if (args.Trigger == AdventureTrigger.Verb_WiezienieSyrenaPut)
        {
            maszynaFlags |= MaszynaFlags.Syrena;
        }

        if (args.Trigger == AdventureTrigger.Verb_WiezienieSprejPut)
        {
            maszynaFlags |= MaszynaFlags.Sprej;
        }

        if (args.Trigger == AdventureTrigger.Verb_WiezienieZnakPut)
        {
            maszynaFlags |= MaszynaFlags.Znak;
        }

        // Refreshing before the completion check makes the last prop visible when the cutscene is
        // queued.
        SetItemStates();

        // Example: after Sprej and Znak the masked value lacks Syrena and nothing happens; the
        // Syrena put makes it equal MaszynaReady.
        if ((maszynaFlags & MaszynaReady) == MaszynaReady)
        {
            CutsceneManager.Instance.GlobalBreakLock = true;
            CutsceneScript.QueueCutscene(WiezienieConsts.Cutscenes.epizod3_scianaWiezienie_Auto);
        }
    }

	[Verb(AdventureVerb.UseWith, AdventureState.ItemSpawned)]
    public void Spawned_UseWith(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
    }
    
	[Verb(AdventureVerb.Use, AdventureState.ItemState1)]
    public void ScianaUse(VerbEventArgs args)
    {
        // The talk line depends on a manager trigger, not on this item's state.
        if (ManagerScript.TriggerEnabled(AdventureTrigger.Verb_WiezienieScianaActive))
        {
            CutsceneScript.PlayCutsceneOnce(WiezienieConsts.Cutscenes.epizod3_scianaWiezienie_talk_2);
        }
        else
        {
            CutsceneScript.PlayCutsceneOnce(WiezienieConsts.Cutscenes.epizod3_scianaWiezienie_talk_1);
        }
    }

	[Verb(AdventureVerb.UseWith, AdventureState.ItemState1)]
    public void ScianaUseWith(VerbEventArgs args)
    {
        // These only play cutscenes; the flags change only through the Put triggers handled in
        // CzyMaszynaSkonczona.
        switch (args.UseWith.Item)
        {
            case AdventureItemType.Sprej:
                CutsceneScript.PlayCutsceneOnce(WiezienieConsts.Cutscenes.epizod3_scianaWiezienie_UseSprej);
                break;
            case AdventureItemType.ZnakWysypisko:
                CutsceneScript.PlayCutsceneOnce(WiezienieConsts.Cutscenes.epizod3_scianaWiezienie_UseZnak);
                break;
            case AdventureItemType.SyrenaPSB:
                CutsceneScript.PlayCutsceneOnce(WiezienieConsts.Cutscenes.epizod3_scianaWiezienie_UseSyrena);
                break;
            default:
                CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
                break;
        }
    }

	[Verb(AdventureVerb.Use, AdventureState.ItemState2)]
    public void Talk2(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(WiezienieConsts.Cutscenes.epizod3_scianaWiezienie_talk_2);
    }

	[Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location)
    {
        InitItem();
    }

    private void InitItem()
    {
        // A finished wall is not attached again; its collider object is deactivated instead.
        if (CurrentState != AdventureState.ItemFinished)
        {
            AddGraphicsObjects(new ObserverCollider[]{
            ManagerScript.CurrentScene.Colliders[WiezienieConsts.Colliders.ScianaWiezienie]});
            AttachObject();

            if (CurrentState == AdventureState.ItemSpawned)
            {
                SetLayer(2);
            }
        }
        else
        {
            ManagerScript.CurrentScene.Colliders[WiezienieConsts.Colliders.ScianaWiezienie].gameObject.SetActiveRecursively(false);
        }

        // Only a finished wall in episode 5 hides the props. Otherwise they follow the saved flags
        // and lata and dziura are hidden, so a wall finished in episode 3 still shows its props.
        if (CurrentState != AdventureState.ItemFinished || ManagerScript.CurrentEpisode != Episode.Episode5)
        {
            SetItemStates();
            ManagerScript.CurrentScene.SceneObjects[WiezienieConsts.Objects.lata].SetActiveRecursively(false);
            ManagerScript.CurrentScene.SceneObjects[WiezienieConsts.Objects.dziura].SetActiveRecursively(false);
            
        }
        else
        {
            HideItems();
        }

    }

    private void HideItems()
    {
        ManagerScript.CurrentScene.SceneObjects[WiezienieConsts.Objects.lampa].SetActiveRecursively(false);
        ManagerScript.CurrentScene.SceneObjects[WiezienieConsts.Objects.znak_drogowy].SetActiveRecursively(false);
        ManagerScript.CurrentScene.SceneObjects[WiezienieConsts.Objects.znak].SetActiveRecursively(false);
    }

    protected void SetItemStates()
    {
        // Siren maps to lampa, sign to znak_drogowy and spray to znak; each object is active
        // exactly when its bit is set.
        ManagerScript.CurrentScene.SceneObjects[WiezienieConsts.Objects.lampa].SetActiveRecursively((maszynaFlags & MaszynaFlags.Syrena) == MaszynaFlags.Syrena);
        ManagerScript.CurrentScene.SceneObjects[WiezienieConsts.Objects.znak_drogowy].SetActiveRecursively((maszynaFlags & MaszynaFlags.Znak) == MaszynaFlags.Znak);
        ManagerScript.CurrentScene.SceneObjects[WiezienieConsts.Objects.znak].SetActiveRecursively((maszynaFlags & MaszynaFlags.Sprej) == MaszynaFlags.Sprej);
    }

	[Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        // Runs in any state, including a finished wall that InitItem did not attach.
        DetachObject();
        CleanObject();
    }
}
