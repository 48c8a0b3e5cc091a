/*
 * Controls the room 5 elevator the same way as the room 1 one, with its own door positions and a
 * needle that swings the opposite way. PlayWindaSeqKeyFrame builds and starts a door animation for
 * outside callers. The Use handlers pick cutscenes after checking that the hero stands on the room
 * 5 walker. Before activation, use is also refused while the two NPCs are both in either of the
 * paired states checked below.
 */
using System;
using System.Linq;
using UnityEngine;

[AdventureItemAttribute(AdventureItemType.ROWinda5Pom)]
public class ROWinda5Pom : AdventureItem
{
    public enum WindaAction
    {
        Open,
        Close
    }

    private int pathId;

    private Animate.SequenceKeyFrame windaSeqKeyFrame;

    /// <summary>
    /// Local X targets of the door halves. The left door goes from 16.5 closed to 12.2 open, 4.3
    /// units left, and the right from 20.58333 to 24.7, about 4.12 units right, so the opening is
    /// not symmetric.
    /// </summary>
    private readonly float LDrzwiOpenLPosX = 12.2f;
    private readonly float LDrzwiCloseLPosX = 16.5f;
    private readonly float RDrzwiOpenLPosX = 24.7f;
    private readonly float RDrzwiCloseLPosX = 20.58333f;
    /// <summary>
    /// The needle is reset to zero before closing, whereas the room 1 elevator starts it at 160.
    /// </summary>
    private readonly Vector3 WskazowkaBottomRot = Vector3.zero;

    public ROWinda5Pom()
        : base(Location.RuchOporu, AdventureItemType.ROWinda5Pom, ObjectType.Item, AdventureItemFlags.CanHighlight)
    {
        this.HintGizmo = AdventureManager.HintDoors;
    }

    public ROWinda5Pom(GameBinaryReader reader)
        : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

    /// <summary>
    /// Open moves both halves linearly in 1.0 s. Close uses a bounce ease, and with animWskazowka
    /// it also rotates the needle after the doors. The door sound plays for every action.
    /// </summary>
    public void PlayWindaSeqKeyFrame(WindaAction action, bool animWskazowka)
    {
        switch (action)
        {
            case WindaAction.Open:
                windaSeqKeyFrame = new Animate.SequenceKeyFrame(0,
                 new Animate.SimultaneousKeyFrame(1,
                     new Animate.MoveToLocalX(2, ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Winda5PomLDrzwi].transform, LDrzwiOpenLPosX, 1.0f, Ease.Linear),
                     new Animate.MoveToLocalX(3, ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Winda5PomRDrzwi].transform, RDrzwiOpenLPosX, 1.0f, Ease.Linear)
                 )
               );
                break;

            case WindaAction.Close:

                if (!animWskazowka)
                {
                    windaSeqKeyFrame = new Animate.SequenceKeyFrame(0,
                     new Animate.SimultaneousKeyFrame(1,
                         new Animate.MoveToLocalX(2, ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Winda5PomLDrzwi].transform, LDrzwiCloseLPosX, 1.0f, Ease.EaseOutBounce),
                         new Animate.MoveToLocalX(3, ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Winda5PomRDrzwi].transform, RDrzwiCloseLPosX, 1.0f, Ease.EaseOutBounce)
                     )
                   );
                }
                else if (animWskazowka == true)
                {
                    // Snapping to zero first makes the 0.3 s rotation, given 0 and then 160, start
                    // from a known angle.
                    ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Winda5PomWskazowka].transform.localEulerAngles = WskazowkaBottomRot;

                    windaSeqKeyFrame = new Animate.SequenceKeyFrame(0,
                     new Animate.SimultaneousKeyFrame(1,
                         new Animate.MoveToLocalX(2, ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Winda5PomLDrzwi].transform, LDrzwiCloseLPosX, 1.0f, Ease.EaseOutBounce),
                         new Animate.MoveToLocalX(3, ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Winda5PomRDrzwi].transform, RDrzwiCloseLPosX, 1.0f, Ease.EaseOutBounce)
                     ),
                     new Animate.RotateToLocalZKeyFrame(4, ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Winda5PomWskazowka].transform, 0.0f, 160.0f, 0.3f)
                   );
                }
                break;
        }
        SoundSystem.Instance.PlayEvent(SoundSystemEvents.RuchOporuSpeech.RuchOporu.snd_windadrzwi);
        // Starts the freshly built keyframe; the stored field only keeps a reference to the last
        // one.
        Animate.Instance.StartKeyFrame(windaSeqKeyFrame);

    }

    #region Transitions
    
    /// <summary>
    /// These are the same transitions as the room 1 elevator, listed in a different order; two
    /// triggers lead to RO_WindaActive.
    /// </summary>
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_E3_RuchOporuPojmany, AdventureState.RO_WindaActive)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_ROWinda_Active, AdventureState.RO_WindaActive)]
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode3, AdventureState.ItemSpawned)]
    public void AvailableTransitions(StateEventArgs args)
    {
    }

    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void Spawned_Use(VerbEventArgs args)
    {
        // sprawdzenie czy kret jest w pomieszczeniu
        pathId = Array.IndexOf<NodeWalker>(ManagerScript.CurrentScene.Walkers, ManagerScript.CurrentHero.CurrentWalker);
        // The walker check comes first, so outside room 5 the NPC states below are never read.
        if (pathId != RuchOporuConsts.Paths.Pomieszczenie_5)
        {            
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
        }
        else if ((ManagerScript.CheckItemState(AdventureItemType.AlfredoRO, AdventureState.NPCSpawned) && ManagerScript.CheckItemState(AdventureItemType.FernandoRO, AdventureState.NPCSpawned))
                 || (ManagerScript.CheckItemState(AdventureItemType.AlfredoRO, AdventureState.RO_AlfredoFernandoTalk2)) && ManagerScript.CheckItemState(AdventureItemType.FernandoRO, AdventureState.RO_AlfredoFernandoTalk2))
        {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo); 
        }
        else
        {
            CutsceneScript.PlayCutsceneOnce(RuchOporuConsts.Cutscenes.epizod2_winda5Pom_talk_1);
        }
    }

    /// <summary>
    /// Once the elevator is active only the room check remains, and the NPC states no longer
    /// matter.
    /// </summary>
    [Verb(AdventureVerb.Use, AdventureState.RO_WindaActive)]
    public void WindaActive(VerbEventArgs args)
    {
        // sprawdzenie czy kret jest w pomieszczeniu
        pathId = Array.IndexOf<NodeWalker>(ManagerScript.CurrentScene.Walkers, ManagerScript.CurrentHero.CurrentWalker);
        if (pathId != RuchOporuConsts.Paths.Pomieszczenie_5)
        {            
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
        }
        else
        {
            CutsceneScript.PlayCutsceneOnce(RuchOporuConsts.Cutscenes.winda5Pom_use_1);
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
        AddGraphicsObjects(new ObserverCollider[] { ManagerScript.CurrentScene.Colliders[RuchOporuConsts.Colliders.Winda5Pom] });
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
