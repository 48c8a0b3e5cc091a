/*
 * Drives the Alfredo character at the junkyard through Episode 2, and decides on every visit
 * whether he is shown at all. Entering the location sets up the NPC, then an episode switch either
 * queues three ambient idle cutscenes, keeps him in place, or moves him away. The Trigger
 * attributes on Epsiode2 move him along a chain of talk states as Episode 2 triggers fire. Each
 * Use verb is bound to one of those states and plays that stage's dialogue. A flag set and cleared
 * by two event handlers picks between two dialogues at NPCTalk6Finished.
 */
using UnityEngine;

[AdventureItem(AdventureItemType.AlfredoWy)]
public class AlfredoWy : AlfredoBase
{
	/// <summary>
	/// Set by BylemWSortowni and cleared by KasaOdebrana, and read only by Talk8. Saved after the
	/// base's fields, so a load brings it back.
	/// </summary>
	private bool bylemWSortowni;


	#region Constructor
	/// <summary>
	/// Registers the character at Wysypisko under its item type, which ties it to the
	/// attribute-driven verbs and triggers below.
	/// </summary>
	public AlfredoWy()
		: base(Location.Wysypisko, AdventureItemType.AlfredoWy)
	{

	}

	/// <summary>
	/// Restores what the base class saved, then the flag. It must stay in step with Write: any
	/// field added to one needs the matching read or write in the other, in the same order.
	/// </summary>
	public AlfredoWy(GameBinaryReader reader)
		: base(reader)
	{
		bylemWSortowni = reader.ReadBoolean();
	}

	public override void Write (GameBinaryWriter writer)
	{
		//Tell the super class to write
		base.Write(writer);
		writer.Write(bylemWSortowni);
	}
	#endregion

	#region StatesTransitions

	[Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
	public void EnterLocation(Location location)
	{
		// Runs on every entry in any state, so the episode checks in InitItem are re-evaluated
		// each visit rather than remembered.
		InitItem(location);
	}

	[Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
	public void LeaveLocation(Location location)
	{
		// Undoes the set-up from InitItem so the next entry starts fresh.
		CleanObject();
	}

	#endregion 

	#region helper functions

	private void InitItem(Location location)
	{
		// Runs before the episode branches so that the layer and position changes below act on the
		// NPC set up here.
		InitNPC(WysypiskoConsts.Objects.AlfredoObject, WysypiskoConsts.Objects.alfredoNormalStart);
		// Default layer for a visible Alfredo. Only the hiding branches overwrite it.
		SetLayer(22);

		switch( ManagerScript.CurrentEpisode )
		{
		case Episode.Episode2:
			// Idle chatter runs only until the Verb_E2_RuryTask_Done trigger is enabled, and only
			// when HasIdleBehaviour allows it.
			if (!ManagerScript.TriggerEnabled(AdventureTrigger.Verb_E2_RuryTask_Done) && HasIdleBehaviour)
			{
				// Queues three ambient cutscenes with ids 1070, 1071 and 1072. Each one pairs an
				// animation with a spoken line.
				ManagerScript.CutsceneScript.AddCutscenes(new RootCutscene[] { CreateAlfredoIdle1(1070), CreateAlfredoIdle2(1071), CreateAlfredoIdle3(1072) });
				EnableIdle = true;
			}
			break;

		case Episode.Episode3:
			// Assumes the current scene is a WysypiskoScript. Any other scene type throws
			// InvalidCastException here.
			if (!((WysypiskoScript)ManagerScript.CurrentScene).AresztowanieRuchuOporu)
			{
				// While AresztowanieRuchuOporu is false, Alfredo is hidden unless Verb_SaperkaUse
				// is enabled and Verb_E3_RuchOporuPojmany is not. For example, with SaperkaUse on
				// and Pojmany off, both tests fail and he stays on layer 22 at his start point.
				// When the scene flag is true he always stays visible.
				if (!ManagerScript.TriggerEnabled(AdventureTrigger.Verb_SaperkaUse) || ManagerScript.TriggerEnabled(AdventureTrigger.Verb_E3_RuchOporuPojmany))
				{
					SetLayer(12);
					NPCObject.transform.position = new Vector3(1000, 1000, 1000);
				}
			}
			break;

		case Episode.Episode5:
			// In Episode 5 he is always moved away, using the same layer and position pair as
			// Episode 3. Episodes without a case keep layer 22 and the start point, with no idle
			// cutscenes.
			SetLayer(12);
			NPCObject.transform.position = new Vector3(1000, 1000, 1000);
			break;
		}
	}


	/// <summary>
	/// The array order sets the playback order: the Moknie animation, then line al_ws022. The
	/// ambient flag marks it as idle filler rather than a story cutscene.
	/// </summary>
	protected RootCutscene CreateAlfredoIdle1(int id)
	{
		return new RootCutscene(id, CutsceneFlags.AmbientCutscene,
			new Cutscene[] 
			{
				new ActorAnimation(new AnimationClipInfo[]{new AnimationClipInfo(this.Item, AlfredoAnimations.Moknie)}),
				CutsceneHelpers.AlfredoWySpeechCutscene(SoundSystemEvents.WysypiskoSpeech.Wysypisko.al_ws022)
			});

	}

	protected RootCutscene CreateAlfredoIdle2(int id)
	{
		return new RootCutscene(id, CutsceneFlags.AmbientCutscene,
			new Cutscene[] 
			{
				new ActorAnimation(new AnimationClipInfo[]{new AnimationClipInfo(this.Item, AlfredoAnimations.Moknie)}),
				CutsceneHelpers.AlfredoWySpeechCutscene(SoundSystemEvents.WysypiskoSpeech.Wysypisko.al_ws023)
			});

	}

	/// <summary>
	/// Same structure as the other two idles, but it uses the IdlePada animation with line
	/// al_ws024.
	/// </summary>
	protected RootCutscene CreateAlfredoIdle3(int id)
	{
		return new RootCutscene(id, CutsceneFlags.AmbientCutscene,
			new Cutscene[] 
			{
				new ActorAnimation(new AnimationClipInfo[]{new AnimationClipInfo(this.Item, AlfredoAnimations.IdlePada)}),
				CutsceneHelpers.AlfredoWySpeechCutscene(SoundSystemEvents.WysypiskoSpeech.Wysypisko.al_ws024)
			});

	}
	#endregion 

	#region Episode2 EventHandlers
	public void BylemWSortowni()
	{
		bylemWSortowni = true;
	}

	public void KasaOdebrana()
	{
		bylemWSortowni = false;
	}

	#endregion

	#region Episode2 Transitions
	/// <summary>
	/// Each attribute reads as (from state, trigger, to state). Starting Episode 3 before Alfredo
	/// is spawned jumps straight to NPCTalk7Finished. From NPCTalk5Finished, the money task either
	/// advances to NPCTalk6Finished when the sorting task starts, or finishes at NPCTalk7Finished.
	/// </summary>
	[Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode3, AdventureState.NPCTalk7Finished)]
	[Trigger(AdventureState.NPCTalk6Finished, AdventureTrigger.Verb_E2_PieniadzeTask_Done, AdventureState.NPCTalk7Finished)]
	[Trigger(AdventureState.NPCTalk5Finished, AdventureTrigger.Verb_E2_PieniadzeTask_Done, AdventureState.NPCTalk7Finished)]
	[Trigger(AdventureState.NPCTalk6Finished, AdventureTrigger.Verb_E2_SortowanieTask_Done, AdventureState.NPCTalk7Finished)]
	[Trigger(AdventureState.NPCTalk5Finished, AdventureTrigger.Verb_E2_SortowanieTask_Start, AdventureState.NPCTalk6Finished)]
	[Trigger(AdventureState.NPCTalk4Finished, AdventureTrigger.Verb_E2_PieniadzeTask_Start, AdventureState.NPCTalk5Finished)]
	[Trigger(AdventureState.NPCTalk3Finished, AdventureTrigger.Verb_E2_ZalacznikTask_Start, AdventureState.NPCTalk4Finished)]
	[Trigger(AdventureState.NPCTalk2Finished, AdventureTrigger.Verb_E2_Okienko_3Task_Done, AdventureState.NPCTalk3Finished)]
	[Trigger(AdventureState.NPCTalk1Finished, AdventureTrigger.Verb_E2_FormularzKitTask_Done, AdventureState.NPCTalk2Finished)]
	[Trigger(AdventureState.AlfredoTalk1, AdventureTrigger.Verb_E2_GdzieReksioTask_Done, AdventureState.NPCTalk1Finished)]
	[Trigger(AdventureState.NPCSpawned, AdventureTrigger.Verb_AlfredoTalk0, AdventureState.AlfredoTalk1)]
	[Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.NPCSpawned)]
	public void Epsiode2(StateEventArgs args)
	{
	}

	#endregion

	#region Episode2 Verbs
	[Verb(AdventureVerb.Use, AdventureState.NPCSpawned)]
	public void Talk0(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(WysypiskoConsts.Cutscenes.alfredo_talk_0);
	}

	[Verb(AdventureVerb.Use, AdventureState.AlfredoTalk1)]
	public void Talk1(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(WysypiskoConsts.Cutscenes.alfredo_talk_1);
	}

	[Verb(AdventureVerb.Use, AdventureState.NPCTalk1Finished)]
	public void Talk2(VerbEventArgs args)
	{
		// From this state on, the cutscene numbers run ahead of the method numbers:
		// NPCTalk1Finished plays alfredo_talk_3.
		CutsceneScript.PlayCutsceneOnce(WysypiskoConsts.Cutscenes.alfredo_talk_3);
	}

	[Verb(AdventureVerb.Use, AdventureState.NPCTalk2Finished)]
	public void Talk3(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(WysypiskoConsts.Cutscenes.alfredo_talk_4);
	}

	[Verb(AdventureVerb.Use, AdventureState.NPCTalk3Finished)]
	public void Talk4(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(WysypiskoConsts.Cutscenes.alfredo_talk_5);
	}

	[Verb(AdventureVerb.Use, AdventureState.NPCTalk4Finished)]
	public void Talk5(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(WysypiskoConsts.Cutscenes.alfredo_talk_6);
	}

	/// <summary>
	/// Any item used on Alfredo in this state plays the same cutscene; the item in args is not
	/// checked.
	/// </summary>
	[Verb(AdventureVerb.UseWith, AdventureState.NPCTalk4Finished)]
	public void Talk5With(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(WysypiskoConsts.Cutscenes.afredo_use_item);
	}

	[Verb(AdventureVerb.Use, AdventureState.NPCTalk5Finished)]
	public void Talk6(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(WysypiskoConsts.Cutscenes.alfredo_talk_7);
	}


	[Verb(AdventureVerb.UseWith, AdventureState.NPCSpawned)]
	public void PerformUseWith(VerbEventArgs args)
	{
	}


	[Verb(AdventureVerb.Use, AdventureState.NPCTalk6Finished)]
	public void Talk8(VerbEventArgs args)
	{
		// The flag chooses talk_8 after BylemWSortowni has been called and talk_9 otherwise, or
		// after KasaOdebrana has reset it.
		if (bylemWSortowni)
		{
			CutsceneScript.PlayCutsceneOnce(WysypiskoConsts.Cutscenes.alfredo_talk_8);
		}
		else
		{
			CutsceneScript.PlayCutsceneOnce(WysypiskoConsts.Cutscenes.alfredo_talk_9);
		}
	}

	[Verb(AdventureVerb.Use, AdventureState.NPCTalk7Finished)]
	public void Talk9(VerbEventArgs args)
	{
		// The checks run top-down, and the first match wins. For example, with sorting done and
		// Legitymacja obtained but no attachments, every test fails and talk_3 plays.
		if (!ManagerScript.TriggerEnabled(AdventureTrigger.Verb_E2_SortowanieTask_Done))
		{
			CutsceneScript.PlayCutsceneOnce(WysypiskoConsts.Cutscenes.alfredo_talk_10);
		}
		else if (!ManagerScript.TriggerEnabled(AdventureTrigger.Verb_E2_Dostalem_Legitymacje))
		{
			CutsceneScript.PlayCutsceneOnce(WysypiskoConsts.Cutscenes.alfredo_talk_6);
		}
		else if (ManagerScript.TriggerEnabled(AdventureTrigger.Verb_E2_ZdobylemZalaczniki))
		{
			CutsceneScript.PlayCutsceneOnce(WysypiskoConsts.Cutscenes.alfredo_talk_11);
		}
		else
		{
			CutsceneScript.PlayCutsceneOnce(WysypiskoConsts.Cutscenes.alfredo_talk_3);
		}
	}
	#endregion

}
