/*
 * Controls the room's door. It is closed and usable from episode 5, opened with KluczSklepienie,
 * and then moved on by later triggers. Use plays drzwi_closed, combining with KluczSklepienie
 * plays drzwi_open, and any other item plays KretesNoCanDo. On every entry, InitItem rebuilds the
 * scene objects, colliders and walker for the current state.
 */
using UnityEngine;

[AdventureItemAttribute(AdventureItemType.DrzwiSklepienie)]
public class DrzwiSklepienie : AdventureItem
{

    public DrzwiSklepienie()
        : base(Location.Sklepienie, AdventureItemType.DrzwiSklepienie, ObjectType.Item, AdventureItemFlags.CanHighlight)
    {

    }

	public DrzwiSklepienie(GameBinaryReader reader)
        : base(reader)
    {

    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

	/// <summary>
	/// The stages run ItemNotSpawnedYet, then ItemSpawned on StartEpisode5, ItemReady on
	/// Verb_KluczSklepienieUse, ItemState1 on Verb_ZdjecieXavieraTake, and ItemFinished on
	/// Verb_SklepienieFirstEnter. Verb_KluczSklepienieUse also finishes KluczSklepienie, and
	/// Verb_ZdjecieXavieraTake also moves Xavier and ZdjecieSklepienie on.
	/// </summary>
	[Trigger(AdventureState.ItemState1, AdventureTrigger.Verb_SklepienieFirstEnter, AdventureState.ItemFinished)]
	[Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode5, AdventureState.ItemSpawned)]
	[Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_KluczSklepienieUse, AdventureState.ItemReady)]
	[Trigger(AdventureState.ItemReady, AdventureTrigger.Verb_ZdjecieXavieraTake, AdventureState.ItemState1)]
    public void ItemAllowedTransitions(StateEventArgs args)
    {
    }

    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void DrzwiUse(VerbEventArgs args)
    {
		CutsceneScript.PlayCutsceneOnce(SklepienieConsts.Cutscenes.drzwi_closed);
    }

    [Verb(AdventureVerb.UseWith, AdventureState.ItemSpawned)]
    public void UseWith(VerbEventArgs args)
    {
        if (args.UseWith.Item == AdventureItemType.KluczSklepienie)
        {
			CutsceneScript.PlayCutsceneOnce(SklepienieConsts.Cutscenes.drzwi_open);
        }
        else
        {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
        }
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
        switch (CurrentState)
        {
            case AdventureState.ItemSpawned:
				AddGraphicsObjects(new ObserverCollider[]{
					ManagerScript.CurrentScene.Colliders[SklepienieConsts.Colliders.drzwi]
                });
                AttachObject();
                break;
            case AdventureState.ItemReady:
				// In the opened state the blocker, door collider and wall are hidden and
				// gruzSklepienie is shown. No collider is registered, so the door can no longer be
				// clicked.
				ManagerScript.CurrentScene.SceneObjects[SklepienieConsts.Objects.drzwiBlocker].SetActiveRecursively(false);
				ManagerScript.CurrentScene.Colliders[SklepienieConsts.Colliders.drzwi].gameObject.SetActiveRecursively(false);
				ManagerScript.CurrentScene.SceneObjects[SklepienieConsts.Objects.scianaSklepienie].SetActiveRecursively(false);
				ManagerScript.CurrentScene.SceneObjects[SklepienieConsts.Objects.gruzSklepienie].SetActiveRecursively(true);
				
				// This poses the door at the last frame of its upadaja clip without playing the
				// clip. The state is enabled at normalizedTime 1 with full weight and Sample
				// applies that pose at once. Disabling the state afterwards keeps the clip from
				// running on.
				Animation animation = ManagerScript.CurrentScene.SceneObjects[SklepienieConsts.Objects.drzwiSklepienie].animation;
				var state = animation["upadaja"];
				state.enabled = true;
				state.normalizedTime = 1.0f;
				state.weight = 1.0f;
				animation.Sample();
				state.enabled = false;				
                break;
            case AdventureState.ItemFinished:
            case AdventureState.ItemState1:
                {
                    // Switches movement to the Sciezka1 walker.
                    ManagerScript.CurrentWalker = ManagerScript.CurrentScene.Walkers[SklepienieConsts.Path.Sciezka1];
					ManagerScript.CurrentScene.SceneObjects[SklepienieConsts.Objects.nowascianaSklepienie].SetActiveRecursively(true);
                    break;
                }
        }
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        DetachObject();
        CleanObject();
    }
}
