/*
 * Small tank at GniazdoSzczurow that is filled in two steps, by the duck and by the plaster, in
 * either order. Whichever of Verb_KaczaUse or Verb_PlasterUse comes first moves it from
 * ItemSpawned to ItemUsed, and the other moves it to ItemFinished. The exit handlers of those two
 * states record which step happened in two flags, saved after the base state. On each entry the
 * flags set two stream animations and the water object's position.
 */
using System;
using System.Linq;

[AdventureItemAttribute(AdventureItemType.MalyZbiornik)]
public class MalyZbiornik : AdventureItem
{
    /// <summary>
    /// Each flag is set once its step has happened; they are written and read duck first, then
    /// plaster.
    /// </summary>
    protected bool kaczka;
    protected bool plaster;

    Animation2D strumyk1;
    Animation2D strumyk2;

    public MalyZbiornik()
        : base(Location.GniazdoSzczurow, AdventureItemType.MalyZbiornik, ObjectType.Item, AdventureItemFlags.CanHighlight, null)
    {
        kaczka = false;
        plaster = false;
    }

    public MalyZbiornik(GameBinaryReader reader)
        : base(reader)
    {
        kaczka = reader.ReadBoolean();
        plaster = reader.ReadBoolean();
    }

    public bool Kaczka
    {
        get { return kaczka; }
    }

    public bool Plaster
    {
        get { return plaster; }
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
        writer.Write(kaczka);
        writer.Write(plaster);
    }

    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_KaczaUse, AdventureState.ItemUsed)]
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode6, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_PlasterUse, AdventureState.ItemUsed)]
    [Trigger(AdventureState.ItemUsed, AdventureTrigger.Verb_KaczaUse, AdventureState.ItemFinished)]
    [Trigger(AdventureState.ItemUsed, AdventureTrigger.Verb_PlasterUse, AdventureState.ItemFinished)]
    public void ItemAllowedTransitions(StateEventArgs args) { }

    [State(AdventureState.ItemSpawned, StateMode.Exit)]
    public void ExitSpawn(StateEventArgs args)
    {
        // The only triggers leaving ItemSpawned are Verb_PlasterUse and Verb_KaczaUse, so the else
        // branch means the duck step.
        if (args.Trigger.Equals(AdventureTrigger.Verb_PlasterUse))
        {
            plaster = true;
        }
        else
        {
            kaczka = true;
        }
    }

    [State(AdventureState.ItemUsed, StateMode.Exit)]
    public void ExitSpawn1(StateEventArgs args)
    {
        // Applies the same rule to the second step, out of ItemUsed.
        if (args.Trigger.Equals(AdventureTrigger.Verb_PlasterUse))
        {
            plaster = true;
        }
        else
        {
            kaczka = true;
        }
    }

    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location)
    {
        // Compares against the location constant directly rather than ItemLocation; the
        // constructor sets both to GniazdoSzczurow.
        if (location == Location.GniazdoSzczurow)
            InitItem();
    }

    private void InitItem()
    {
        strumyk1 = ManagerScript.CurrentScene.Animations[GniazdoSzczurowConsts.Animations.strumyk1];
        strumyk2 = ManagerScript.CurrentScene.Animations[GniazdoSzczurowConsts.Animations.strumyk2];

        // Without the plaster, both streams are set to progress 0 with the BOTTOM flag; with it,
        // both are set to 1.
        if (!plaster)
        {
            strumyk1.SetProgress(0, ProgressBarFlags.BOTTOM);
            strumyk2.SetProgress(0, ProgressBarFlags.BOTTOM);

        }
        else
        {
            strumyk1.SetProgress(1);
            strumyk2.SetProgress(1);
        }
        // Only when both steps are done is the water object moved to this fixed local position.
        if (kaczka && plaster)
        {
            ManagerScript.CurrentScene.SceneObjects[GniazdoSzczurowConsts.Objects.zbiornikMalyWoda].transform.localPosition = new UnityEngine.Vector3(44.2f, -49.0f, 119.7f);
        }

    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        strumyk1 = null;
        strumyk2 = null;
        DetachObject();
        CleanObject();
    }
}
