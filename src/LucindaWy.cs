/*
 * Drives the Lucinda character at the junkyard during Episode 2. She is set up on entry only
 * between spawning and finishing. Triggers from the form, window and attachment tasks move her
 * through NPCSpawned, NPCTalk1Finished and NPCTalk2Finished to NPCFinished, and starting Episode 3
 * finishes her outright. Each Use verb plays one cutscene per state. UseWith in NPCTalk2Finished
 * branches on the item that is offered.
 */
using System;
using UnityEngine;


[AdventureItem(AdventureItemType.LucindaWy)]
public class LucindaWy : LucindaBase
{
	#region Constructor
	public LucindaWy()
		: base(Location.Wysypisko, AdventureItemType.LucindaWy)
	{

	}
	
	public LucindaWy(GameBinaryReader reader) : base(reader)
	{
	}

	public override void Write(GameBinaryWriter writer)
	{
		//Tell the super class to write
		base.Write(writer);
	}
	#endregion


	#region StatesTransitions

	[Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
	public void EnterLocation(Location location)
	{
		// Any exception from set-up is logged and swallowed, so entering the location goes on even
		// if her objects fail to initialise.
		try
		{
			InitItem(location);
		}
		catch(Exception e)
		{
			Debug.Log(e.ToString());
		}
	}

	[Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
	public void LeaveLocation(Location location)
	{
		CleanObject();
	}

	#endregion 

	#region helper functions
	private void InitItem(Location location)
	{
		// Returns before InitNPC, so she is absent both before the form task is done and after she
		// finishes. CleanObject on leave still runs in those states.
		if (CurrentState == AdventureState.ItemNotSpawnedYet || CurrentState == AdventureState.NPCFinished)
			return;

		// Layer 23 is set after InitNPC so that it applies to the object just set up.
		InitNPC(WysypiskoConsts.Objects.LucindaObject, WysypiskoConsts.Objects.lucindaStart);
		SetLayer(23);
	}
	#endregion 

	#region Episode2 Transitions

	/// <summary>
	/// The chain is linear: form done spawns her, window 3 done and attachment task start each
	/// advance one talk state, and obtaining the attachments finishes her.
	/// </summary>
	[Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.Verb_E2_FormularzKitTask_Done, AdventureState.NPCSpawned)]
	[Trigger(AdventureState.NPCSpawned, AdventureTrigger.Verb_E2_Okienko_3Task_Done, AdventureState.NPCTalk1Finished)]
	[Trigger(AdventureState.NPCTalk1Finished, AdventureTrigger.Verb_E2_ZalacznikTask_Start, AdventureState.NPCTalk2Finished)]
	[Trigger(AdventureState.NPCTalk2Finished, AdventureTrigger.Verb_E2_ZdobylemZalaczniki, AdventureState.NPCFinished)]
	public void E2AvailableTransitions(StateEventArgs args)
	{

	}

	#endregion

	#region Episode3 Transitions
	/// <summary>
	/// Fires from any state, so entering Episode 3 always leaves her at NPCFinished and hidden by
	/// InitItem.
	/// </summary>
	[Trigger(AdventureState.Any, AdventureTrigger.StartEpisode3, AdventureState.NPCFinished)]
	public void E3AvailableTransitions(StateEventArgs args)
	{

	}
	#endregion Episode3 Transitions

	#region Episode2 Verbs

	[Verb(AdventureVerb.Use, AdventureState.NPCSpawned)]
	public void Akuku(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(WysypiskoConsts.Cutscenes.lucinda_okienko);
	}

	[Verb(AdventureVerb.Use, AdventureState.NPCTalk1Finished)]
	public void Talk0(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(WysypiskoConsts.Cutscenes.lucinda_talk_0);
	}

	[Verb(AdventureVerb.Use, AdventureState.NPCTalk2Finished)]
	public void Talk1(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(WysypiskoConsts.Cutscenes.lucinda_talk_1);
	}


	[Verb(AdventureVerb.UseWith, AdventureState.NPCTalk2Finished)]
	public void PerformUseWith(VerbEventArgs args)
	{
		// Branches on the offered item's type, and anything not listed falls through to
		// lucinda_bzdura.
		if( args.UseWith.Item == AdventureItemType.ZaswiadczenieOSzczepieniu )
		{
			CutsceneScript.PlayCutsceneOnce(WysypiskoConsts.Cutscenes.lucinda_talk_2);
		}
		else if (args.UseWith.Item == AdventureItemType.Legitymacja)
		{
			CutsceneScript.PlayCutsceneOnce(WysypiskoConsts.Cutscenes.lucinda_legitymacja);
		}
		else if (args.UseWith.Item == AdventureItemType.Ser)
		{
			// Cheese gets Lucinda's reaction only until Verb_E2_ZdobycSerTask_Done is enabled.
			// After that it plays the global refusal.
			if (!ManagerScript.TriggerEnabled(AdventureTrigger.Verb_E2_ZdobycSerTask_Done))
			{
				CutsceneScript.PlayCutsceneOnce(WysypiskoConsts.Cutscenes.lucinda_ser);
			}
			else
			{
				CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
			}
		}
        else if (args.UseWith.Item == AdventureItemType.Srubki)
        {
            // Looks up the Srubki item from the manager and casts it. Its SrubekStyknie property
            // picks between the success cutscene and the not-enough cutscene.
            if (((Srubki)ManagerScript.FindItem(AdventureItemType.Srubki)).SrubekStyknie)
            {
                CutsceneScript.PlayCutsceneOnce(WysypiskoConsts.Cutscenes.srubki_ok);
            }
            else
            {
                CutsceneScript.PlayCutsceneOnce(WysypiskoConsts.Cutscenes.srubki_za_malo);
            }
        }
        else
		{
			CutsceneScript.PlayCutsceneOnce(WysypiskoConsts.Cutscenes.lucinda_bzdura);
		}
	}
	#endregion

}
