/*
 * Moves an item through ItemState1, ItemState2 and ItemState3 and shows the state through two
 * scene animations, Tunel and Maszyna. The start of episode 2 gives ItemState1. The start of
 * episode 3 gives ItemState2, whether from ItemState1 or from ItemNotSpawnedYet. Verb_SprejUse
 * moves ItemState2 to ItemState3. SetupItems applies the visuals when the location is entered, and
 * again when ItemState2 or ItemState3 is entered while this location is current. Use plays epizod3_krzyz_talk_1
 * in the first two states and KretesNoCanDo in ItemState3; UseWith plays KretesNoCanDo in all
 * three.
 */
using UnityEngine;

[AdventureItem(AdventureItemType.TunelPSB)]
public class TunelPSB : AdventureItem
{
    public TunelPSB() : base(Location.PrzedSiedzibaBurmistrza, AdventureItemType.TunelPSB, ObjectType.Item, AdventureItemFlags.CanHighlight)
    {
    }

    public TunelPSB(GameBinaryReader reader) : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

    /***************************************************
      *************** TRIGGERS **************************
      ***************************************************/
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemState1)]
    public void E2AllowedTransitions(StateEventArgs args)
    {
    }

    [Trigger(AdventureState.ItemState2, AdventureTrigger.Verb_SprejUse, AdventureState.ItemState3)]
    [Trigger(AdventureState.ItemState1, AdventureTrigger.StartEpisode3, AdventureState.ItemState2)]
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode3, AdventureState.ItemState2)]
    public void E3AllowedTransitions(StateEventArgs args)
    {
    }

    /// <summary>
    /// Both states share one handler, so Use behaves the same before and after the start of episode
    /// 3.
    /// </summary>
    [Verb(AdventureVerb.Use, AdventureState.ItemState1)]
    [Verb(AdventureVerb.Use, AdventureState.ItemState2)]
    public void Talk1(VerbEventArgs args)
    {
        CutsceneManager.Instance.PlayCutsceneOnce(PSBConsts.Cutscenes.epizod3_krzyz_talk_1);
    }

    [Verb(AdventureVerb.Use, AdventureState.ItemState3)]
    public void Talk2(VerbEventArgs args)
    {
        CutsceneManager.Instance.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
    }

    [Verb(AdventureVerb.UseWith, AdventureState.ItemState3)]
    [Verb(AdventureVerb.UseWith, AdventureState.ItemState2)]
    [Verb(AdventureVerb.UseWith, AdventureState.ItemState1)]
	public void TalkWith(VerbEventArgs args)
    {
        CutsceneManager.Instance.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo); 
    }

    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location)
    {
        if (location == ItemLocation)
        {
            InitItem();
        }
    }

    [State(AdventureState.ItemState2, StateMode.Enter)]
    [State(AdventureState.ItemState3, StateMode.Enter)]
    public void ItemState3(StateEventArgs args)
    {
        // The state change can fire while another location is current. Scene animations are
        // touched only when this item's location is current, and a later visit applies them
        // through InitItem.
        if (AdventureManager.Instance.CurrentLocation == ItemLocation)
        {
            SetupItems();
        }
    }

    private void InitItem()
    {
        AddGraphicsObjects(ManagerScript.CurrentScene.Colliders[PSBConsts.Colliders.Tunel]);
    	AttachObject();
        SetupItems();
    }

    private void SetupItems()
    {
        // The visuals are set on every visit because the scene reloads its own defaults; each
        // branch below sets them from CurrentState alone.
        if (CurrentState == AdventureState.ItemState1)
        {
            // Only ItemState1 moves the collider to layer 12; the other states leave the
            // collider's layer as it is.
            ManagerScript.CurrentScene.Colliders[PSBConsts.Colliders.Tunel].gameObject.layer = 12;
  			ManagerScript.CurrentScene.Animations[PSBConsts.Animations.Maszyna].Play(AnimationEvents.PrzedSiedzibaBurmistrza.scena.maszyna);
        }
        else if (CurrentState == AdventureState.ItemState2)
        {
            // The Tunel animation is held on a single frame, 5 here and 6 in ItemState3;
            // ItemState1 leaves the Tunel animation untouched.
            ManagerScript.CurrentScene.Animations[PSBConsts.Animations.Tunel].SetFrame(5);
            ManagerScript.CurrentScene.Animations[PSBConsts.Animations.Maszyna].Play(AnimationEvents.PrzedSiedzibaBurmistrza.scena.maszyna);
		}
		else if (CurrentState == AdventureState.ItemState3)
        {
            ManagerScript.CurrentScene.Animations[PSBConsts.Animations.Tunel].SetFrame(6);
            // Maszyna is stopped first, then SetActiveRecursively(false) deactivates its object
            // together with all its children.
            ManagerScript.CurrentScene.Animations[PSBConsts.Animations.Maszyna].Stop();
            ManagerScript.CurrentScene.Animations[PSBConsts.Animations.Maszyna].gameObject.SetActiveRecursively(false);
        }
        else
        {
			// Any other state, including ItemNotSpawnedYet, deactivates Maszyna without calling
			// Stop first.
			ManagerScript.CurrentScene.Animations[PSBConsts.Animations.Maszyna].gameObject.SetActiveRecursively(false);
        }
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        DetachObject();
        CleanObject();
    }
}
