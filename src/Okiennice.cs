/*
 * Keeps Okiennice and the two okienko scene animations in step with its story states. Episode 2
 * spawns it closed. Starting the form kit task makes it ready, finishing that task closes it
 * again, and Verb_LucindaPukPuk in the ready state opens it. Episode 3 puts it straight into
 * ItemState1, which is also closed. Opening plays both animations live only when the player is in
 * the prison, while UstawOkiennice rebuilds the open or closed pose on each entry, so the look
 * stays right after leaving and coming back.
 */
using UnityEngine;

[AdventureItem(AdventureItemType.Okiennice)]
public class Okiennice : AdventureItem
{
    public Okiennice()
        : base(Location.Wiezienie, AdventureItemType.Okiennice, ObjectType.Item, AdventureItemFlags.CanHighlight, null)
    {
    }

    public Okiennice(GameBinaryReader reader)
        : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_E2_FormularzKitTask_Start, AdventureState.ItemReady)]
    [Trigger(AdventureState.ItemReady, AdventureTrigger.Verb_LucindaPukPuk, AdventureState.ItemTaken)]
    [Trigger(AdventureState.ItemReady, AdventureTrigger.Verb_E2_FormularzKitTask_Done, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode3, AdventureState.ItemState1)]
    public void AvailableTransitions(StateEventArgs args)
    {
    }

    [State(AdventureState.ItemSpawned, StateMode.Enter)]
    public void OkienniceClose(StateEventArgs args)
    {
        this.UstawOkiennice(false);
    }

    [State(AdventureState.ItemTaken, StateMode.Enter)]
    public void OkienniceOpen(StateEventArgs args)
    {
        // If the state changes while the player is elsewhere, nothing is animated here; InitItem
        // samples the open pose on the next entry.
        if (AdventureManager.Instance.CurrentLocation != Location.Wiezienie)
            return;

        ManagerScript.CurrentScene.SceneObjects[WiezienieConsts.Objects.okienkoL].animation.Play("wi_okno_open_L");
        ManagerScript.CurrentScene.SceneObjects[WiezienieConsts.Objects.okienkoR].animation.Play("wi_okno_open_R");
        // The open look uses layer 2 and the closed look layer 0, the same values UstawOkiennice
        // applies, so the two paths must agree.
        SetLayer(MainGrahicsObject.transform, 2);
    }

    [Verb(AdventureVerb.UseWith, AdventureState.ItemSpawned)]
    [Verb(AdventureVerb.UseWith, AdventureState.ItemTaken)]
    [Verb(AdventureVerb.UseWith, AdventureState.ItemState1)]
    public void UseWith(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
    }

    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    [Verb(AdventureVerb.Use, AdventureState.ItemState1)]

    public void ChybaZamkniete(VerbEventArgs args)
    {
        // Serves both closed states, ItemSpawned and ItemState1, with the same cutscene.
        CutsceneManager.Instance.PlayCutsceneOnce(WiezienieConsts.Cutscenes.LucindaTalk1);
    }

    [Verb(AdventureVerb.Use, AdventureState.ItemReady)]
    public void Akuku(VerbEventArgs args)
    {
        CutsceneManager.Instance.PlayCutsceneOnce(WiezienieConsts.Cutscenes.LucindaAkuku);
    }
    private void UstawOkiennice(bool otwarte)
    {
        // Does nothing outside the prison or before InitItem has attached the collider, because
        // the layer change needs MainGrahicsObject.
        if (AdventureManager.Instance.CurrentLocation != Location.Wiezienie ||
            this.MainGrahicsObject == null)
            return;

        if (otwarte)
        {
            Animation animL = ManagerScript.CurrentScene.SceneObjects[WiezienieConsts.Objects.okienkoL].animation;
            Animation animR = ManagerScript.CurrentScene.SceneObjects[WiezienieConsts.Objects.okienkoR].animation;
            AnimationState stateL = animL["wi_okno_open_L"];
            AnimationState stateR = animR["wi_okno_open_R"];

            // Each open clip is jumped to its last frame at full weight, sampled once and then
            // disabled. This applies the fully open pose at once, without playing the motion and
            // without the clip advancing on later frames.
            stateL.enabled = true;
            stateL.normalizedTime = 1.0f;
            stateL.weight = 1.0f;
            stateR.enabled = true;
            stateR.normalizedTime = 1.0f;
            stateR.weight = 1.0f;

            animL.Sample();
            animR.Sample();

            stateL.enabled = false;
            stateR.enabled = false;

            SetLayer(MainGrahicsObject.transform, 2);
        }
        else
        {
            SetLayer(MainGrahicsObject.transform, 0);
        }
    }

    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location)
    {
        if (location == this.ItemLocation)
        {
            this.InitItem();
        }
    }

    private void InitItem()
    {
        this.AddGraphicsObjects(new ObserverCollider[] { ManagerScript.CurrentScene.Colliders[WiezienieConsts.Colliders.Okiennice] });

        this.AttachObject();

        // Open means any state outside ItemSpawned, ItemReady and ItemState1. For example,
        // ItemTaken passes true and samples the open pose, while ItemReady passes false and sets
        // layer 0.
        UstawOkiennice(!(this.CurrentState == AdventureState.ItemSpawned || this.CurrentState == AdventureState.ItemReady || this.CurrentState == AdventureState.ItemState1));
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        this.DetachObject();
        this.CleanObject();
    }
}
