/// <summary>
/// Keeps ParawanWiezienie usable only between two story triggers: Verb_Parawan_Gotowy spawns it and
/// Verb_Parawan_Szczepienie finishes it. The state-enter handlers switch its layer at the moment of
/// change, to 0 when spawned and 2 when finished, and InitItem applies the same rule on each entry.
/// Use plays its talk cutscene and UseWith the refusal, both only while it is spawned.
/// </summary>
[AdventureItem(AdventureItemType.ParawanWiezienie)]
public class ParawanWiezienie : AdventureItem
{
    public ParawanWiezienie()
        : base(Location.Wiezienie, AdventureItemType.ParawanWiezienie, ObjectType.Item, AdventureItemFlags.CanHighlight, null)
    {
    }

    public ParawanWiezienie(GameBinaryReader reader)
        : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_Parawan_Szczepienie, AdventureState.ItemFinished)]
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.Verb_Parawan_Gotowy, AdventureState.ItemSpawned)]
    public void AvailableTransitions(StateEventArgs args)
    { }

    [State(AdventureState.ItemSpawned, StateMode.Enter)]
    public void ParawanGotowy(StateEventArgs args)
    {
        // Sets the same layer value that InitItem picks for the spawned state.
        this.SetLayer(0);
    }

    [State(AdventureState.ItemFinished, StateMode.Enter)]
    public void ParwanKoniec(StateEventArgs args)
    {
        // Sets the same layer value that InitItem gives every state other than spawned.
        this.SetLayer(2);

    }

    [Verb(AdventureVerb.UseWith, AdventureState.ItemSpawned)]
    public void Spawned_UseWith(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
    }
    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void Spawned_Use(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(WiezienieConsts.Cutscenes.ParawanTalk1);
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
        this.AddGraphicsObjects(new ObserverCollider[] { ManagerScript.CurrentScene.Colliders[WiezienieConsts.Colliders.ParawanWiezienie] });

        this.AttachObject();

        // The collider is attached in every state, and only ItemSpawned gives layer 0. For
        // example, a screen that has not spawned yet gets layer 2, just like a finished one.
        this.SetLayer(this.CurrentState == AdventureState.ItemSpawned ? 0 : 2);
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        // Runs for any location left; detach comes before clean.
        this.DetachObject();
        this.CleanObject();
    }
}
