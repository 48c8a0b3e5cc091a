/*
 * Drives the LucindaFarma NPC through episode 2. She spawns when Verb_E2_ZdobylemZalaczniki fires,
 * moves to NPCTalk1Finished on Verb_E2_ZalacznikTask_Done, and finishes at StartEpisode3. In
 * NPCSpawned, UseWith picks a cutscene from the item offered; for two items it also checks a
 * trigger or the Srubki object's state. Entering the location sets her up through LucindaBase's
 * InitNPC.
 */
using System.Linq;
using UnityEngine;

[AdventureItem(AdventureItemType.LucindaFarma)]
public class LucindaFarma: LucindaBase
{
	public LucindaFarma()
			: base(Location.Farma, AdventureItemType.LucindaFarma)
	{
	}

	public LucindaFarma(GameBinaryReader reader)
			: base(reader)
	{
	}

	public override void Write(GameBinaryWriter writer)
	{
		base.Write(writer);
	}

	[Trigger(AdventureState.ItemNotSpawnedYet,			AdventureTrigger.Verb_E2_ZdobylemZalaczniki,		AdventureState.NPCSpawned)]

	[Trigger(AdventureState.NPCSpawned,					AdventureTrigger.Verb_E2_ZalacznikTask_Done,		AdventureState.NPCTalk1Finished)]
	[Trigger(AdventureState.NPCTalk1Finished,			AdventureTrigger.StartEpisode3,						AdventureState.NPCFinished)]

	public void Epsiode2Transitions(StateEventArgs args)
	{
	}

	[Verb(AdventureVerb.Use, AdventureState.NPCSpawned)]
	public void Talk1(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(FarmaConsts.Cutscenes.lucinda_talk_1);
	}

	[Verb(AdventureVerb.UseWith, AdventureState.NPCSpawned)]
	public void UseWith1(VerbEventArgs args)
	{
		if (args.UseWith.Item == AdventureItemType.ZaswiadczenieOSzczepieniu)
		{
			CutsceneScript.PlayCutsceneOnce(FarmaConsts.Cutscenes.lucinda_szczepienie);
		}
		else if (args.UseWith.Item == AdventureItemType.Legitymacja)
		{
			CutsceneScript.PlayCutsceneOnce(FarmaConsts.Cutscenes.lucinda_legitymacja);
		}
		else if (args.UseWith.Item == AdventureItemType.Ser)
		{
			// Plays lucinda_ser only while Verb_E2_ZdobycSerTask_Done is not yet enabled; after
			// that, the same item gets KretesNoCanDo.
			if (!ManagerScript.TriggerEnabled(AdventureTrigger.Verb_E2_ZdobycSerTask_Done))
			{
				CutsceneScript.PlayCutsceneOnce(FarmaConsts.Cutscenes.lucinda_ser);
			}
			else
			{
				CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
			}
		}
		else if (args.UseWith.Item == AdventureItemType.Srubki)
		{
			// The reply depends on the SrubekStyknie flag read from the Srubki adventure object.
			if (ManagerScript.GetAdventureObject<Srubki>(AdventureItemType.Srubki).SrubekStyknie)
			{
				CutsceneScript.PlayCutsceneOnce(FarmaConsts.Cutscenes.lucinda_srubki_ok);
			}
			else
			{
				CutsceneScript.PlayCutsceneOnce(FarmaConsts.Cutscenes.lucinda_srubki_za_malo);
			}
		}
		else
		{
			CutsceneScript.PlayCutsceneOnce(FarmaConsts.Cutscenes.lucinda_bzdura);
		}
	}

	[Verb(AdventureVerb.Use, AdventureState.NPCTalk1Finished)]
	public void PerformVerb2(VerbEventArgs args)
	{
		CutsceneManager.Instance.PlayCutsceneOnce(FarmaConsts.Cutscenes.lucinda_talk_2);
	}

	/// <summary>
	/// Calls InitItem for any location passed in, without comparing it to the item's own location.
	/// </summary>
	[Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
	public void EnterLocation(Location location)
	{
		InitItem(location);
	}

	[Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
	public void LeaveLocation(Location location)
	{
		DetachObject();
		CleanObject();
	}

	void InitItem(Location location)
	{
		InitNPC(FarmaConsts.Objects.LucindaObject, FarmaConsts.Objects.lucindaStart);

		// When IsActive is false, puts the NPC on layer 12 and switches off the barakowoz scene
		// object.
		if (!IsActive)
		{
			SetLayer(12);
			ManagerScript.CurrentScene.SceneObjects[FarmaConsts.Objects.barakowoz].SetActiveRecursively(false);
		}
	}
}
