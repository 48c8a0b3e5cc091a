/*
 * Controls the room 1 elevator. It chooses use cutscenes that depend on the ROEnter5Pom item's
 * state, and it provides a door animation that other code drives through the public
 * PlayWindaSeqKeyFrame. Opening slides both door halves apart linearly, closing slides them back
 * with a bounce, and closing can also swing a floor indicator needle. The item only attaches its
 * collider on entry and has no state-dependent visuals of its own.
 */
using System;
using System.Linq;
using UnityEngine;

[AdventureItemAttribute(AdventureItemType.ROWinda1Pom)]
public class ROWinda1Pom : AdventureItem
{
    public enum WindaAction
    {
        Open,
        Close
    }

    private int pathId;

    /// <summary>
    /// Holds the last animation built; each call to PlayWindaSeqKeyFrame replaces it before
    /// starting it.
    /// </summary>
    private Animate.SequenceKeyFrame windaSeqKeyFrame;

    /// <summary>
    /// Local X targets of the door halves. The left door moves from 16.33333 closed to 12.33333
    /// open, 4 units left, while the right door moves from 20.33333 to 24.45, about 4.12 units
    /// right.
    /// </summary>
    private readonly float LDrzwiOpenLPosX = 12.33333f;
    private readonly float LDrzwiCloseLPosX = 16.33333f;   
    private readonly float RDrzwiOpenLPosX = 24.45f;
    private readonly float RDrzwiCloseLPosX = 20.33333f;  

    /// <summary>
    /// Needle angle set just before the closing rotation; 160 matches the first angle given to the
    /// rotation keyframe.
    /// </summary>
    private readonly Vector3 WskazowkaTopRot = new Vector3(0, 0, 160);

    public ROWinda1Pom()
        : base(Location.RuchOporu, AdventureItemType.ROWinda1Pom, ObjectType.Item, AdventureItemFlags.CanHighlight)
    {
        // Shows the door hint marker for this item.
        this.HintGizmo = AdventureManager.HintDoors;
    }

    public ROWinda1Pom(GameBinaryReader reader)
        : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }
    
    /// <summary>
    /// The door sound plays for every action before the animation starts. Both door moves take 1.0
    /// s and sit in one simultaneous group, so the two halves move together.
    /// </summary>
    public void PlayWindaSeqKeyFrame(WindaAction action, bool animWskazowka)
    {
        switch (action)
        {
            case WindaAction.Open:
                windaSeqKeyFrame = new Animate.SequenceKeyFrame(0,
                 new Animate.SimultaneousKeyFrame(1,
                     new Animate.MoveToLocalX(2, ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Winda1PomLDrzwi].transform, LDrzwiOpenLPosX, 1.0f, Ease.Linear),                     
                     new Animate.MoveToLocalX(3, ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Winda1PomRDrzwi].transform, RDrzwiOpenLPosX, 1.0f, Ease.Linear)
                 )
               );
                break;

            case WindaAction.Close:

                // Without the needle, closing is the door group alone. The else-if below acts as a
                // plain else, since animWskazowka can only be true there.
                if (!animWskazowka)
                {
                    windaSeqKeyFrame = new Animate.SequenceKeyFrame(0,
                     new Animate.SimultaneousKeyFrame(1,
                         new Animate.MoveToLocalX(2, ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Winda1PomLDrzwi].transform, LDrzwiCloseLPosX, 1.0f, Ease.EaseOutBounce),                         
                         new Animate.MoveToLocalX(3, ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Winda1PomRDrzwi].transform, RDrzwiCloseLPosX, 1.0f, Ease.EaseOutBounce)
                     )
                   );
                }
                else if (animWskazowka == true)
                {
                    // The needle is snapped to 160 degrees at once, so the 0.3 s rotation placed
                    // after the door group in the sequence always starts from the same angle,
                    // whatever it showed before.
                    ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Winda5PomWskazowka].transform.localEulerAngles = WskazowkaTopRot;

                    windaSeqKeyFrame = new Animate.SequenceKeyFrame(0,
                     new Animate.SimultaneousKeyFrame(1,
                         new Animate.MoveToLocalX(2, ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Winda1PomLDrzwi].transform, LDrzwiCloseLPosX, 1.0f, Ease.EaseOutBounce),                         
                         new Animate.MoveToLocalX(3, ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Winda1PomRDrzwi].transform, RDrzwiCloseLPosX, 1.0f, Ease.EaseOutBounce)
                     ),
                     new Animate.RotateToLocalZKeyFrame(4, ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Winda5PomWskazowka].transform, 160.0f, 0.0f, 0.3f)                     
                   );
                }
                break;
        }
        SoundSystem.Instance.PlayEvent(SoundSystemEvents.RuchOporuSpeech.RuchOporu.snd_windadrzwi);
        Animate.Instance.StartKeyFrame(windaSeqKeyFrame);
    }

    #region Transitions
    /// <summary>
    /// Two different triggers both move the elevator from ItemSpawned to RO_WindaActive. There is
    /// no Enter handler, so activation changes only which Use handler runs.
    /// </summary>
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode3, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_ROWinda_Active, AdventureState.RO_WindaActive)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_E3_RuchOporuPojmany, AdventureState.RO_WindaActive)]
    public void AvailableTransitions(StateEventArgs args)
    {
    }

    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void Spawned_Use(VerbEventArgs args)
    {
        // sprawdzenie czy kret jest w pomieszczeniu
        pathId = Array.IndexOf<NodeWalker>(ManagerScript.CurrentScene.Walkers, ManagerScript.CurrentHero.CurrentWalker);
        if (pathId != RuchOporuConsts.Paths.Pomieszczenie_1)
        {            
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
        }
        else
        {
            CutsceneScript.PlayCutsceneOnce(RuchOporuConsts.Cutscenes.epizod2_winda1Pom_talk_1);
        }
    }    

    [Verb(AdventureVerb.Use, AdventureState.RO_WindaActive)]
    public void WindaActive(VerbEventArgs args)
    {
        // sprawdzenie czy kret jest w pomieszczeniu
        pathId = Array.IndexOf<NodeWalker>(ManagerScript.CurrentScene.Walkers, ManagerScript.CurrentHero.CurrentWalker);
        if (pathId != RuchOporuConsts.Paths.Pomieszczenie_1)
        {            
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
        }
        else
        {
            // RO5Pom_SecondEnter is checked before RO5Pom_ThirdEnter, and any other ROEnter5Pom
            // state falls back to the plain use cutscene. For example, an item in
            // RO5Pom_ThirdEnter plays winda5pom_enter_talk_2.
            if (ManagerScript.CheckItemState(AdventureItemType.ROEnter5Pom, AdventureState.RO5Pom_SecondEnter) == true)
            {
                CutsceneScript.PlayCutsceneOnce(RuchOporuConsts.Cutscenes.winda5pom_enter_talk_1);
            }
            else if (ManagerScript.CheckItemState(AdventureItemType.ROEnter5Pom, AdventureState.RO5Pom_ThirdEnter) == true)
            {
                CutsceneScript.PlayCutsceneOnce(RuchOporuConsts.Cutscenes.winda5pom_enter_talk_2);
            }
            else
            {
                CutsceneScript.PlayCutsceneOnce(RuchOporuConsts.Cutscenes.winda1Pom_use_1);
            }
        }       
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
        AddGraphicsObjects(new ObserverCollider[] { ManagerScript.CurrentScene.Colliders[RuchOporuConsts.Colliders.Winda1Pom] });
        AttachObject();        
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        DetachObject();
        CleanObject();
    }
    #endregion // Init/Clean Item
}
