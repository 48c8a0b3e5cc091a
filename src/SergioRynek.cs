/*
 * Drives the NPC through story states declared on attributes: the Trigger lists carry it from
 * spawn through the Ser task in episode 2 and through the Xavier and lake states in episode 5.
 * Each Use or UseWith handler is bound to the states where its cutscene should play. Every handler
 * plays its cutscene only when the active walker is the scene's first walker, and plays
 * KretesNoCanDo otherwise. On entering Rynek, InitItem reuses or creates the character object,
 * caches it in SceneObjects, configures animation layers and optional ambient idles, then
 * attaches. Leaving any location detaches and cleans up.
 */
using UnityEngine;

/// <summary>
/// Sergio NPC in Rynek
/// </summary>
[AdventureItem(AdventureItemType.SergioRynek)]
public class SergioRynek : AdventureNPC
{
	public GameObject charcterObject;
	
    public SergioRynek() : 
        base(Location.Rynek, AdventureItemType.SergioRynek)
	{
		// Places the hint UI 3 units up and 5 units back along z from the character.
		HintUILocalPositionDelta = new Vector3( 0f, 3f, -5f );
	}
	
	/// <summary>
	/// Restores the NPC from saved data through the base; the class adds no persisted fields, so
	/// Write below only forwards to the base and the two stay symmetric.
	/// </summary>
	public SergioRynek( GameBinaryReader reader ) :
		base( reader )
	{
	}
	
	public override void Write( GameBinaryWriter writer )
	{
		base.Write( writer );
	}
	
    /// <summary>
    /// Episode 2 chain: StartEpisode2 spawns the NPC and talk 1 leads to AfterTalk1. The Ser task
    /// start reaches ZadanieSer0 from either NPCSpawned or AfterTalk1, so skipping the first talk
    /// still enters the task. AfterTalk3 then leads to ZadanieSer1, and Verb_E2_Dostalem_Ser ends
    /// in ZadaniePoSerze. The body is empty because the attributes alone carry the transitions.
    /// </summary>
    [Trigger(AdventureState.Rynek_SergioAfterTalk1, AdventureTrigger.Verb_E2_ZdobycSerTask_Start, AdventureState.Rynek_SergioZadanieSer0)]
    [Trigger(AdventureState.Rynek_SergioZadanieSer0, AdventureTrigger.Verb_RynekSergioAfterTalk3, AdventureState.Rynek_SergioZadanieSer1)]
    [Trigger(AdventureState.Rynek_SergioZadanieSer1, AdventureTrigger.Verb_E2_Dostalem_Ser, AdventureState.Rynek_SergioZadaniePoSerze)]
    [Trigger(AdventureState.NPCSpawned, AdventureTrigger.Verb_E2_ZdobycSerTask_Start, AdventureState.Rynek_SergioZadanieSer0)]
    [Trigger(AdventureState.NPCSpawned, AdventureTrigger.Verb_RynekSergioTalk1, AdventureState.Rynek_SergioAfterTalk1)]
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.NPCSpawned)]
    public void Epsiode2(StateEventArgs args)
    {
        
    }
    [Verb(AdventureVerb.Use, AdventureState.NPCSpawned)]
    public void SergioTalk1(VerbEventArgs args)
    {
        // Only the walker at index 0 of the scene's walkers may hold this talk; any other walker
        // gets the shared refusal cutscene.
        if (ManagerScript.CurrentWalker == ManagerScript.CurrentScene.Walkers[0]) CutsceneScript.PlayCutsceneOnce(RynekConsts.Cutscenes.epizod2_sergio_talk_1);
        else CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
    }
    [Verb(AdventureVerb.Use, AdventureState.Rynek_SergioAfterTalk1)]
    public void SergioTalk2(VerbEventArgs args)
    {
        if (ManagerScript.CurrentWalker == ManagerScript.CurrentScene.Walkers[0]) CutsceneScript.PlayCutsceneOnce(RynekConsts.Cutscenes.epizod2_sergio_talk_2);
        else CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
    }
    /// <summary>
    /// Bound to both pre-task states. Cebula gets its own reaction, and any other item falls
    /// through to the generic useItem_1 cutscene.
    /// </summary>
    [Verb(AdventureVerb.UseWith, AdventureState.Rynek_SergioAfterTalk1)]
    [Verb(AdventureVerb.UseWith, AdventureState.NPCSpawned)]
    public void PerformUseWith(VerbEventArgs args)
    {
        if (ManagerScript.CurrentWalker == ManagerScript.CurrentScene.Walkers[0])
        {
            if (args.UseWith.Item == AdventureItemType.Cebula) CutsceneScript.PlayCutsceneOnce(RynekConsts.Cutscenes.epizod2_sergio_useCebula_1);
            else CutsceneScript.PlayCutsceneOnce(RynekConsts.Cutscenes.epizod2_sergio_useItem_1);
        }
        else CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
    }
    [Verb(AdventureVerb.Use, AdventureState.Rynek_SergioZadanieSer0)]
    public void SergioTalkSer0(VerbEventArgs args)
    {
        if (ManagerScript.CurrentWalker == ManagerScript.CurrentScene.Walkers[0]) CutsceneScript.PlayCutsceneOnce(RynekConsts.Cutscenes.epizod2_sergio_talk_3);
        else CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
    }
    [Verb(AdventureVerb.Use, AdventureState.Rynek_SergioZadanieSer1)]
    public void SergioTalkSer1(VerbEventArgs args)
    {
        if (ManagerScript.CurrentWalker == ManagerScript.CurrentScene.Walkers[0]) CutsceneScript.PlayCutsceneOnce(RynekConsts.Cutscenes.epizod2_sergio_talk_4);
        else CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
    }
    /// <summary>
    /// During the Ser task, Piesos is the only item with special handling. Every other item gets
    /// the generic useItem_1 reaction.
    /// </summary>
    [Verb(AdventureVerb.UseWith, AdventureState.Rynek_SergioZadanieSer1)]
    [Verb(AdventureVerb.UseWith, AdventureState.Rynek_SergioZadanieSer0)]
    public void ZadanieSer(VerbEventArgs args)
    {
        if (ManagerScript.CurrentWalker == ManagerScript.CurrentScene.Walkers[0])
        {
            if (args.UseWith.Item == AdventureItemType.Piesos)
            {
                // The reaction depends on another item's state: usePesos_2 plays if Piesos is in
                // ItemReady, and usePesos_1 plays in any other Piesos state.
                if (ManagerScript.CheckItemState(AdventureItemType.Piesos, AdventureState.ItemReady)) CutsceneScript.PlayCutsceneOnce(RynekConsts.Cutscenes.epizod2_sergio_usePesos_2);
                else CutsceneScript.PlayCutsceneOnce(RynekConsts.Cutscenes.epizod2_sergio_usePesos_1);
            }
            else CutsceneScript.PlayCutsceneOnce(RynekConsts.Cutscenes.epizod2_sergio_useItem_1);
        }
        else CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
    }
    [Verb(AdventureVerb.Use, AdventureState.Rynek_SergioZadaniePoSerze)]
    public void SergioTalkPoSerze(VerbEventArgs args)
    {
        if (ManagerScript.CurrentWalker == ManagerScript.CurrentScene.Walkers[0]) CutsceneScript.PlayCutsceneOnce(RynekConsts.Cutscenes.epizod2_sergio_talk_5);
        else CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
    }
    [Verb(AdventureVerb.UseWith, AdventureState.Rynek_SergioZadaniePoSerze)]
    public void SergioUseWithPoSerze(VerbEventArgs args)
    {
        if (ManagerScript.CurrentWalker == ManagerScript.CurrentScene.Walkers[0]) CutsceneScript.PlayCutsceneOnce(RynekConsts.Cutscenes.epizod2_sergio_useItem_1);
        else CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
    }

    /// <summary>
    /// Starting directly at episode 3 moves Sergio from ItemNotSpawnedYet straight to
    /// ZadaniePoSerze, without going through the episode 2 chain.
    /// </summary>
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode3, AdventureState.Rynek_SergioZadaniePoSerze)]
    public void Epsiode3(StateEventArgs args)
    {
       
    }
    
    /// <summary>
    /// Story order is StartEpisode5 (from Any state) to PrzedXavier, then Xavier task start to
    /// SergioXavier, then OdkrycieSklepienia to PoXavier, then ZdjecieXavieraDone to
    /// BiancaRamonPrzedDnoJeziora, then OdkrycieDnaJeziora to BiancaRamonPoDnoJeziora. Because
    /// StartEpisode5 accepts Any, it also resets Sergio from a later state.
    /// </summary>
    [Trigger(
        AdventureState.Rynek_SergioPoXavier,
        AdventureTrigger.Verb_ZdjecieXavieraDone,
        AdventureState.Rynek_SergioBiancaRamonPrzedDnoJeziora)]
    [Trigger(
        AdventureState.Any,
        AdventureTrigger.StartEpisode5,
        AdventureState.Rynek_SergioPrzedXavier)]
    [Trigger(
        AdventureState.Rynek_SergioBiancaRamonPrzedDnoJeziora,
        AdventureTrigger.Verb_E5_OdkrycieDnaJeziora,
        AdventureState.Rynek_SergioBiancaRamonPoDnoJeziora)]
    [Trigger(
        AdventureState.Rynek_SergioPrzedXavier,
        AdventureTrigger.Verb_E6_XavierTask_Start,
        AdventureState.Rynek_SergioXavier)]
    [Trigger(
        AdventureState.Rynek_SergioXavier,
        AdventureTrigger.Verb_E5_OdkrycieSklepienia,
        AdventureState.Rynek_SergioPoXavier)]
    public void Epsiode5(StateEventArgs args)
    {
    }
    
    /// <summary>
    /// Three separate episode 5 states share the same talk_6 conversation.
    /// </summary>
    [Verb(AdventureVerb.Use, AdventureState.Rynek_SergioPoXavier)]
    [Verb(AdventureVerb.Use, AdventureState.Rynek_SergioBiancaRamonPoDnoJeziora)]
    [Verb(AdventureVerb.Use, AdventureState.Rynek_SergioPrzedXavier)]
    public void Ep5SergioTalk1(VerbEventArgs args)
    {
        if (ManagerScript.CurrentWalker == ManagerScript.CurrentScene.Walkers[0]) CutsceneScript.PlayCutsceneOnce(RynekConsts.Cutscenes.epizod5_sergio_talk_6);
        else CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
    }
    [Verb(AdventureVerb.Use, AdventureState.Rynek_SergioXavier)]
    public void Ep5SergioTalk2(VerbEventArgs args)
    {
        if (ManagerScript.CurrentWalker == ManagerScript.CurrentScene.Walkers[0]) CutsceneScript.PlayCutsceneOnce(RynekConsts.Cutscenes.epizod5_sergio_talk_7);
        else CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
    }
    [Verb(AdventureVerb.Use, AdventureState.Rynek_SergioBiancaRamonPrzedDnoJeziora)]
    public void Ep5SergioTalk3(VerbEventArgs args)
    {
        // This state plays epizod5_kretes_talk_4 rather than a sergio-named cutscene.
        if (ManagerScript.CurrentWalker == ManagerScript.CurrentScene.Walkers[0]) CutsceneScript.PlayCutsceneOnce(RynekConsts.Cutscenes.epizod5_kretes_talk_4);
        else CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
    }
    
    /*************************
    *
    * Interakcja Sergio
    *
    */
    
    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation( Location location )
    {
        // Entries into other locations are ignored, so no setup runs outside Rynek.
        if( location == Location.Rynek )
        {
            InitItem();
        }
    }
    
    private void InitItem()
    {
        GameObject sergio = null;
        // The object is cached in the scene's SceneObjects slot. The first entry instantiates it
        // at sergioStart and stores it, and later entries reuse the stored object instead of
        // creating a second one.
        if(ManagerScript.CurrentScene.SceneObjects[RynekConsts.Objects.SergioObject] == null)
        {
            sergio = ManagerScript.InstantiateNPC( Item, RynekConsts.Objects.sergioStart );
            ManagerScript.CurrentScene.SceneObjects[RynekConsts.Objects.SergioObject] = sergio;
        }else
        {
            sergio = ManagerScript.CurrentScene.SceneObjects[RynekConsts.Objects.SergioObject];
        }
        
        // Components are bound to the resolved object before any of the animation settings below
        // are applied.
        InitComponents(sergio);
        SetLayer(24);
        
        // These lines set up legacy Unity animation layering. Idle loops on the lowest layer (-1).
        // One-shot actions on layer 1 override it while they play. Talk loops additively on layer
        // 2, so it is added on top of whatever body animation is running.
        NPCAnimation[SergioAnimations.Idle].wrapMode = WrapMode.Loop;
        NPCAnimation[SergioAnimations.Talk].blendMode = AnimationBlendMode.Additive;
        NPCAnimation[SergioAnimations.Talk].wrapMode = WrapMode.Loop;
        
        NPCAnimation[SergioAnimations.Idle].layer = -1;
        NPCAnimation[SergioAnimations.Gada].layer = 1;
        NPCAnimation[SergioAnimations.Przeszkadzajka].layer = 1;
        NPCAnimation[SergioAnimations.LapieZaGlowe].layer = 1;
        NPCAnimation[SergioAnimations.Czyszczenie].layer = 1;
        NPCAnimation[SergioAnimations.Talk].layer = 2;
        
        // Starts the base idle. SyncLayer then keeps the playback speeds of the clips on layer -1,
        // including the IK clips set below, in step.
        NPCAnimation.Play(SergioAnimations.Idle);
        NPCAnimation.SyncLayer(-1);
        
        AttachObject();
        
        // Registers two ambient cutscenes with fixed ids 1070 and 1071 before idle behaviour is
        // enabled, so the idle system has cutscenes to pick from.
        if(HasIdleBehaviour)
        {
            ManagerScript.CutsceneScript.AddCutscenes(new RootCutscene[] {CreateSergioIdle1(1070),CreateSergioIdle2(1071)});
            EnableIdle = true;
        }
        
        // The IK clips are optional. The Animation indexer returns null for a clip name the
        // component lacks, hence the checks. ClampForever holds their last frame, and layer -1
        // puts them alongside the idle.
        if(NPCAnimation[IKAnimations.LookAtSpine] != null)
        {
            NPCAnimation[IKAnimations.LookAtSpine].wrapMode = WrapMode.ClampForever;
            NPCAnimation[IKAnimations.LookAtSpine].layer = -1;
        }
        
        if(NPCAnimation[IKAnimations.LookAtHead] != null)
        {
            NPCAnimation[IKAnimations.LookAtHead].wrapMode = WrapMode.ClampForever;
            NPCAnimation[IKAnimations.LookAtHead].layer = -1;
        }
    }
    
    /// <summary>
    /// Builds an ambient cutscene of a single actor animation that plays Przeszkadzajka on this
    /// NPC, using the id supplied by the caller.
    /// </summary>
    protected RootCutscene CreateSergioIdle1(int id)
    {
        return new RootCutscene(id, CutsceneFlags.AmbientCutscene,
            new ActorAnimation(
                new AnimationClipInfo(Item, SergioAnimations.Przeszkadzajka)
            )
            
        );
    }
    
    /// <summary>
    /// Same shape as CreateSergioIdle1, but plays Czyszczenie.
    /// </summary>
    protected RootCutscene CreateSergioIdle2(int id)
    {
        return new RootCutscene(id, CutsceneFlags.AmbientCutscene,
            new ActorAnimation(
                new AnimationClipInfo(Item, SergioAnimations.Czyszczenie)
            )
        );
    }
    
    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation( Location location )
    {
        // Runs for any location being left, with no location check, before the object is cleaned.
        DetachObject();
        CleanObject();
    }
}
