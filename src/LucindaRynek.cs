/*
 * Drives Lucinda's responses. Use and UseWith replies are chosen by the story state in each Verb
 * attribute and by whether the player controls the scene's second walker; any other walker gets
 * the KretesNoCanDo cutscene. Methods with empty bodies carry Trigger attributes that pair a state
 * and a trigger with the next state across episodes 2 and 3. Entering her location runs InitItem,
 * which places the NPC, registers her ambient idle cutscenes and sets up the look-at animations.
 * Leaving the location detaches and cleans the object.
 */
using UnityEngine;
using System.Linq;

[AdventureItem(AdventureItemType.LucindaRynek)]
public class LucindaRynek : LucindaBase
{	
	public GameObject charcterObject;
	
	public LucindaRynek()
		: base(Location.Rynek, AdventureItemType.LucindaRynek)
	{
	}
	
	public LucindaRynek(GameBinaryReader reader)
		: base(reader)
	{
	}
	
	/// <summary>
	/// Writes nothing beyond the base data, which matches the reader constructor; a field added
	/// here must also be read back there, in the same order.
	/// </summary>
	public override void Write(GameBinaryWriter writer)
	{
		base.Write(writer);
	}
	
	//		Puszczanie pokoju
	[Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.NPCSpawned)]
	
	[Trigger(AdventureState.Rynek_LucindaAfterWindow, AdventureTrigger.Verb_RynekLucindaTalk1, AdventureState.Rynek_LucindaAfterTalk0)]
	[Trigger(AdventureState.NPCSpawned, AdventureTrigger.Verb_E2_FormularzKitTask_Done, AdventureState.NPCFinished)]
	[Trigger(AdventureState.Rynek_LucindaAfterWindow, AdventureTrigger.Verb_E2_FormularzKitTask_Done, AdventureState.NPCFinished)]
	[Trigger(AdventureState.Rynek_LucindaAfterTalk0, AdventureTrigger.Verb_E2_FormularzKitTask_Done, AdventureState.NPCFinished)]
	
	public void Epsiode2(StateEventArgs args)
    {
    }

    /// <summary>
    /// Verb_RynekOtwarcieOkna moves Lucinda from NPCSpawned to Rynek_LucindaAfterWindow; the method
    /// body itself does nothing.
    /// </summary>
    [Trigger(AdventureState.NPCSpawned, AdventureTrigger.Verb_RynekOtwarcieOkna, AdventureState.Rynek_LucindaAfterWindow)]
	
	public void OpenWindow(StateEventArgs args)
	{
		
	}
	
	//		Rozmowa z Lucinda, StateBeforeTalk --> Enter
    [Verb(AdventureVerb.Use, AdventureState.NPCSpawned)]
    public void StateBeforeTalk(VerbEventArgs args)
    {
		// Only the scene's second walker can talk to her, so the scene must hold at least two
		// walkers; every other walker gets the refusal cutscene.
		if (ManagerScript.CurrentWalker == ManagerScript.CurrentScene.Walkers[1])
		CutsceneScript.PlayCutsceneOnce(RynekConsts.Cutscenes.epizod2_okienko_talk_1);
		else
		CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
    }
	
	[Verb(AdventureVerb.Use, AdventureState.Rynek_LucindaAfterWindow)]
    public void StateAfterTalk(VerbEventArgs args)
    {
		if (ManagerScript.CurrentWalker == ManagerScript.CurrentScene.Walkers[1])
		CutsceneScript.PlayCutsceneOnce(RynekConsts.Cutscenes.epizod2_lucinda_talk_1);
		else
		CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
	}
	
	[Verb(AdventureVerb.Use, AdventureState.Rynek_LucindaAfterTalk0)]
    public void StateAfterTalk1(VerbEventArgs args)
    {
		if (ManagerScript.CurrentWalker == ManagerScript.CurrentScene.Walkers[1])
		CutsceneScript.PlayCutsceneOnce(RynekConsts.Cutscenes.epizod2_lucinda_talk_2);
		else
		CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
	}
	
	/// <summary>
	/// In these three states every item is refused, whoever the walker is.
	/// </summary>
	[Verb(AdventureVerb.UseWith, AdventureState.Rynek_LucindaAfterWindow)]
	[Verb(AdventureVerb.UseWith, AdventureState.NPCSpawned)]
    [Verb(AdventureVerb.UseWith, AdventureState.NPCFinished)]
    public void PerformUseWith1(VerbEventArgs args)
    {
		CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
	}
	[Verb(AdventureVerb.UseWith, AdventureState.Rynek_LucindaAfterTalk0)]
    public void PerformUseWith2(VerbEventArgs args)
    {
		if (ManagerScript.CurrentWalker == ManagerScript.CurrentScene.Walkers[1])
		{
		// Checked in order: Cebula, then Burak only if its item state is ItemTaken, then
		// FormularzKit. For example, using Burak while it is not ItemTaken falls through to the
		// refusal.
		if (args.UseWith.Item == AdventureItemType.Cebula)
		CutsceneScript.PlayCutsceneOnce(RynekConsts.Cutscenes.epizod2_lucinda_useCebula_1);
		else
		if (args.UseWith.Item == AdventureItemType.Burak && ManagerScript.CheckItemState(AdventureItemType.Burak, AdventureState.ItemTaken))
		CutsceneScript.PlayCutsceneOnce(RynekConsts.Cutscenes.epizod2_lucinda_useBurak_1);
		else
		if (args.UseWith.Item == AdventureItemType.FormularzKit)
		CutsceneScript.PlayCutsceneOnce(RynekConsts.Cutscenes.epizod2_lucinda_useFormularz_1);
		else
		CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
		}
		else
		{
		CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
		}
	}
//		Puszczanie pokoju
	
	[Trigger(AdventureState.NPCSpawned, AdventureTrigger.StartEpisode3, AdventureState.NPCFinished)]
	[Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode3, AdventureState.NPCFinished)]
	
	[Trigger(AdventureState.Rynek_LucindaAfterWindow, AdventureTrigger.StartEpisode3, AdventureState.NPCFinished)]
	[Trigger(AdventureState.Rynek_LucindaAfterTalk0, AdventureTrigger.StartEpisode3, AdventureState.NPCFinished)]
	public void Epsiode3(StateEventArgs args)
    {
    }
	
	[Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location)
    {
        // The verb is bound for any state, so this check confines setup to Lucinda's own location.
        if (location == ItemLocation)
        {
			InitItem();
        }
    }
    
	private void InitItem()
	{
		InitNPC(RynekConsts.Objects.LucindaObject, RynekConsts.Objects.lucindaStart);
		SetLayer(22);
			
		if (HasIdleBehaviour)
		{
			// Both idle cutscenes come from CreateLucindaIdle1, so both play the same
			// Przeszkadzajka clip, under ids 1090 and 1091; Ramon's idles use 1080 to 1082.
			ManagerScript.CutsceneScript.AddCutscenes(
				CreateLucindaIdle1(1090),
				CreateLucindaIdle1(1091)
				);
			EnableIdle = true;
		}
		
		// The look-at clips may be missing, hence the null checks; ClampForever holds their last
		// frame, and layer -1 keeps them below any higher layer.
		if (NPCAnimation[IKAnimations.LookAtSpine] != null)
		{
			NPCAnimation[IKAnimations.LookAtSpine].wrapMode = WrapMode.ClampForever;
			NPCAnimation[IKAnimations.LookAtSpine].layer = -1;
		}
		
		if (NPCAnimation[IKAnimations.LookAtHead] != null)
		{
			NPCAnimation[IKAnimations.LookAtHead].wrapMode = WrapMode.ClampForever;
			NPCAnimation[IKAnimations.LookAtHead].layer = -1;
		}
	}
	
	protected RootCutscene CreateLucindaIdle1(int id)
	{
		return new RootCutscene(id, CutsceneFlags.AmbientCutscene,
			new ActorAnimation(
				new AnimationClipInfo(Item, LucindaAnimations.Przeszkadzajka)
			)
		);
	}

	[Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        // Runs in any state and pairs with EnterLocation; the object is detached before it is
        // cleaned.
        DetachObject();
        CleanObject();
    }
}
