/*
 * A rope prop in the cellar room whose state steps forward on triggers: spawned at StartEpisode2,
 * ItemReady after Verb_RowerSzpulaPiwnica2Mix, ItemState1 after Verb_LinaPrawaPiwnica2Use, and
 * ItemFinished after Verb_LinaKlatkaPiwnica2Mix. Use plays a different scene in ItemSpawned and in
 * ItemReady. Each entry into the room sets the linaPrawa animation frame for the saved state: 0
 * before ItemState1 and 1 from then on. Leaving the room detaches and cleans the item.
 */
using System.Linq;
using UnityEngine;

[AdventureItem(AdventureItemType.LinaPrawaPiwnica2)]
public class LinaPrawaPiwnica2 : AdventureItem
{
    public LinaPrawaPiwnica2()
        : base(Location.PiwnicaKretesa2, AdventureItemType.LinaPrawaPiwnica2, ObjectType.Item, AdventureItemFlags.CanHighlight)
    {
    }

    public LinaPrawaPiwnica2(GameBinaryReader reader)
        : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);

    }

    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]
    public void Epsiode(StateEventArgs args)
    {
    }

    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_RowerSzpulaPiwnica2Mix, AdventureState.ItemReady)]
    public void ItemAllowedTransitions(StateEventArgs args)
    {
    }

    [Trigger(AdventureState.ItemReady, AdventureTrigger.Verb_LinaPrawaPiwnica2Use, AdventureState.ItemState1)]
    public void MixLinaSzpula(StateEventArgs args)
    {
        // Sets frame 1 during the transition itself. InitItem sets the same frame on later entries
        // in ItemState1, so the two must stay in step.
        ManagerScript.CurrentScene.Animations[Piwnica2Consts.Animations.linaPrawa].SetFrame(1);
    }


    [Trigger(AdventureState.ItemState1, AdventureTrigger.Verb_LinaKlatkaPiwnica2Mix, AdventureState.ItemFinished)]
    public void KlatkaZawieszona(StateEventArgs args)
    {
    }

    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void Use1(VerbEventArgs args)
    {
        // Only plays a scene. The state stays ItemSpawned until the spool trigger moves it on.
        CutsceneScript.PlayCutsceneOnce(Piwnica2Consts.Cutscenes.lina_prawa_dont_use);
    }

    [Verb(AdventureVerb.Use, AdventureState.ItemReady)]
    public void Use2(VerbEventArgs args)
    {
        // Only plays a scene. The move to ItemState1 comes from the Verb_LinaPrawaPiwnica2Use
        // trigger, not from this handler.
        CutsceneScript.PlayCutsceneOnce(Piwnica2Consts.Cutscenes.rower_lina_prawa_mix);
    }

    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location)
    {
        // EnterLocation is registered for every state and fires for every location, so this check
        // keeps InitItem to this room.
        if (location == ItemLocation)
        {
            InitItem();
        }
    }

    private void InitItem()
    {
        // Only ItemSpawned and ItemReady register the collider and attach the item. In
        // ItemFinished only the animation frame is set.
        switch (CurrentState)
        {
            case AdventureState.ItemSpawned:
            case AdventureState.ItemReady:
                ManagerScript.CurrentScene.Animations[Piwnica2Consts.Animations.linaPrawa].SetFrame(0);
                AddGraphicsObjects(new ObserverCollider[] { ManagerScript.CurrentScene.Colliders[Piwnica2Consts.Colliders.linaPrawa] });
                AttachObject();
                break;
            case AdventureState.ItemState1:
                ManagerScript.CurrentScene.Animations[Piwnica2Consts.Animations.linaPrawa].SetFrame(1);
                break;
            case AdventureState.ItemFinished:
                ManagerScript.CurrentScene.Animations[Piwnica2Consts.Animations.linaPrawa].SetFrame(1);
                break;
        }
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        // Runs for any location left and in any state, including ItemFinished where nothing was
        // attached.
        DetachObject();
        CleanObject();
    }
}
