/*
 * Tracks six barrels at GniazdoSzczurow as an array of toggle flags, and remembers which barrel
 * was used last. Clicking a barrel picks a cutscene from the clicked object's name. A barrel use
 * trigger moves the item to BeczkaUzywana and flips that barrel's flag, and Verb_BeczkaCheck flips
 * the same flag back and returns the item to ItemSpawned. The flags and the last-used index are
 * saved after the base state and read back in the same order. The six barrel colliders are
 * attached on each entry to the location unless the item is finished, and they are released on
 * leaving.
 */
using System;
using System.Linq;

[AdventureItemAttribute(AdventureItemType.Beczki)]
public class Beczki : AdventureItem
{
    /// <summary>
    /// Index into BeczkaStan of the barrel used most recently, kept so that BeczkaCheck can flip
    /// the same entry back.
    /// </summary>
    public int BeczkaUzywana;
    /// <summary>
    /// One toggle flag per barrel: six entries for a new game, or as many as the save held.
    /// </summary>
    public bool[] BeczkaStan;

    public Beczki()
        : base(Location.GniazdoSzczurow, AdventureItemType.Beczki, ObjectType.Item, AdventureItemFlags.CanHighlight, null)
    {
        BeczkaStan = new bool[6];
    }

    public Beczki(GameBinaryReader reader)
        : base(reader)
    {
        BeczkaUzywana = reader.ReadInt32();

        // The length comes from the stream, so the array takes whatever size was saved; Write puts
        // the length before the flags for this reason.
        Int32 nLicznik = reader.ReadInt32();
        BeczkaStan = new bool[nLicznik];

        for (int i = 0; i < nLicznik; i++)
        {
            BeczkaStan[i] = reader.ReadBoolean();
        }
    }

    /// <summary>
    /// Read-only one-based views over BeczkaStan entries 0 to 5; each throws
    /// IndexOutOfRangeException if a loaded array is shorter than its index.
    /// </summary>
    public bool beczka_1
    {
        get { return BeczkaStan[0]; }
    }

    public bool beczka_2
    {
        get { return BeczkaStan[1]; }
    }

    public bool beczka_3
    {
        get { return BeczkaStan[2]; }
    }

    public bool beczka_4
    {
        get { return BeczkaStan[3]; }
    }

    public bool beczka_5
    {
        get { return BeczkaStan[4]; }
    }

    public bool beczka_6
    {
        get { return BeczkaStan[5]; }
    }

    /// <summary>
    /// The field order must match the reading constructor: base state, last-used index, array
    /// length, then each flag.
    /// </summary>
    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
        writer.Write(BeczkaUzywana);

        writer.Write(BeczkaStan.Length);
        foreach (bool bit in BeczkaStan)
        {
            writer.Write(bit);
        }
    }

    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode6, AdventureState.ItemSpawned)]
    public void ItemAllowedTransitions(StateEventArgs args) { }

    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_Beczka6Use, AdventureState.BeczkaUzywana)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_Beczka1Use, AdventureState.BeczkaUzywana)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_Beczka2Use, AdventureState.BeczkaUzywana)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_Beczka3Use, AdventureState.BeczkaUzywana)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_Beczka4Use, AdventureState.BeczkaUzywana)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_Beczka5Use, AdventureState.BeczkaUzywana)]
    public void BeczkaUse(StateEventArgs args)
    {
        // The trigger's integer value minus 350 gives the barrel index, which must land inside
        // BeczkaStan; a trigger value of 352, for example, selects and flips entry 2.
        BeczkaUzywana = (int)args.Trigger - 350;
        BeczkaStan[BeczkaUzywana] = !BeczkaStan[BeczkaUzywana];
    }

    [Trigger(AdventureState.BeczkaUzywana, AdventureTrigger.Verb_BeczkaCheck, AdventureState.ItemSpawned)]
    public void BeczkaCheck(StateEventArgs args)
    {
        // Undoes the flip that BeczkaUse made on the same barrel while the item returns to
        // ItemSpawned, so a use followed by a check leaves the flags as they were.
        BeczkaStan[BeczkaUzywana] = !BeczkaStan[BeczkaUzywana];
    }

    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void PerformVerbBeczka(VerbEventArgs args)
    {
        // The clicked collider's object name picks one of six cutscenes; any other name plays
        // nothing.
        switch (args.Source.name)
        {
            case "beczka1":
                CutsceneScript.PlayCutsceneOnce(GniazdoSzczurowConsts.Cutscenes.beczka1);
                break;

            case "beczka2":
                CutsceneScript.PlayCutsceneOnce(GniazdoSzczurowConsts.Cutscenes.beczka2);
                break;

            case "beczka3":
                CutsceneScript.PlayCutsceneOnce(GniazdoSzczurowConsts.Cutscenes.beczka3);
                break;

            case "beczka4":
                CutsceneScript.PlayCutsceneOnce(GniazdoSzczurowConsts.Cutscenes.beczka4);
                break;

            case "beczka5":
                UnityEngine.Debug.Log("beczka5");
                CutsceneScript.PlayCutsceneOnce(GniazdoSzczurowConsts.Cutscenes.beczka5);
                break;

            case "beczka6":
                UnityEngine.Debug.Log("beczka6");
                CutsceneScript.PlayCutsceneOnce(GniazdoSzczurowConsts.Cutscenes.beczka6);
                break;
        }
    }

    [Verb(AdventureVerb.UseWith, AdventureState.ItemSpawned)]
    public void NoUseWith(VerbEventArgs args)
    {
        // Combining any inventory item with the barrels plays the refusal cutscene.
        CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.ReksioNoCanDo);
    }

    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location)
    {
        if (location == this.ItemLocation)
            InitItem();
    }

    private void InitItem()
    {
        // In ItemFinished the barrels get no colliders, so they cannot be clicked.
        if (this.CurrentState != AdventureState.ItemFinished)
        {
            AddGraphicsObjects(ManagerScript.CurrentScene.Colliders[GniazdoSzczurowConsts.Colliders.beczka1],
                               ManagerScript.CurrentScene.Colliders[GniazdoSzczurowConsts.Colliders.beczka2],
                               ManagerScript.CurrentScene.Colliders[GniazdoSzczurowConsts.Colliders.beczka3],
                               ManagerScript.CurrentScene.Colliders[GniazdoSzczurowConsts.Colliders.beczka4],
                               ManagerScript.CurrentScene.Colliders[GniazdoSzczurowConsts.Colliders.beczka5],
                               ManagerScript.CurrentScene.Colliders[GniazdoSzczurowConsts.Colliders.beczka6]);
            AttachObject();
        }
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        // Released on every exit so that InitItem can register the colliders afresh on the next
        // entry.
        DetachObject();
        CleanObject();
    }
}
