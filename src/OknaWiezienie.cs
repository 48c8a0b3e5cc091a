/*
 * Treats ten prison window colliders as one item and picks dialogue by story state, episode,
 * trigger flags and which window was clicked. Episodes 2 and 3 spawn it, and
 * Verb_E3_DziuraWMurze_Done moves it to ItemState1. Episode 5 forces ItemState2 from any state,
 * after which later triggers step it through ItemState3 to ItemState6. Slot 5 is the window given
 * the AlfredoFernando cutscenes, and in the episode 5 states the other windows answer with the
 * refusal. Using Kamien on a window picks a cutscene by that window's slot.
 */
using System;

[AdventureItem(AdventureItemType.OknaWiezienie)]
public class OknaWiezienie : AdventureItem
{
    public OknaWiezienie()
        : base(Location.Wiezienie, AdventureItemType.OknaWiezienie, ObjectType.Item, AdventureItemFlags.CanHighlight, null)
    {
    }

    public OknaWiezienie(GameBinaryReader reader)
        : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

    /// <summary>
    /// Only the StartEpisode5 transition starts from Any, so episode 5 moves the windows to
    /// ItemState2 whatever happened before. The chain then runs from 2 to 3 to 4 to 5 to 6.
    /// </summary>
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]

    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode3, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.ItemState4, AdventureTrigger.Verb_E5_PomnikTask_Done, AdventureState.ItemState5)]
    [Trigger(AdventureState.ItemState5, AdventureTrigger.Verb_WysypiskoReksioLastTalk, AdventureState.ItemState6)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_E3_DziuraWMurze_Done, AdventureState.ItemState1)]
    [Trigger(AdventureState.Any, AdventureTrigger.StartEpisode5, AdventureState.ItemState2)]
    [Trigger(AdventureState.ItemState2, AdventureTrigger.Verb_E5_Obwieszczenie_First, AdventureState.ItemState3)]
    [Trigger(AdventureState.ItemState3, AdventureTrigger.Verb_E6_ZdemaskowacBurmistrzaTask_Start, AdventureState.ItemState4)]
    public void Epsiode3(StateEventArgs args)
    { }

    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void PerformVerb(VerbEventArgs args)
    {
        // In episode 2 the clicked window does not matter. OknaTalk1 plays while Verb_E2_OknaTalk1
        // is not enabled, and OknaTalk2 plays once it is.
        if (ManagerScript.CurrentEpisode == Episode.Episode2)
        {
            if (!ManagerScript.TriggerEnabled(AdventureTrigger.Verb_E2_OknaTalk1))
            {
                CutsceneScript.PlayCutsceneOnce(WiezienieConsts.Cutscenes.OknaTalk1);
            }
            else
            {
                CutsceneScript.PlayCutsceneOnce(WiezienieConsts.Cutscenes.OknaTalk2);
            }
        }
        else
        {
            // In any other episode the spawned handler splits by window: reference equality with
            // slot 5 selects the window whose line changes after Kamien.PlayMovieAresztowanie
            // fires Verb_E3_RuchOporuPojmany.
            if (args.Source == this.GraphicsObjects[5])
            {
                if (ManagerScript.TriggerEnabled(AdventureTrigger.Verb_E3_RuchOporuPojmany))
                {
                    CutsceneScript.PlayCutsceneOnce(WiezienieConsts.Cutscenes.epizod3_oknoAlfredoFernandoWiezienie_talk_2);
                }
                else
                {
                    CutsceneScript.PlayCutsceneOnce(WiezienieConsts.Cutscenes.OknaTalk1);
                }
            }
            else
            {
                // The other nine windows switch to OknaTalk1 once Verb_ReksioWiezienieOdnaleziony
                // is enabled.
                if (ManagerScript.TriggerEnabled(AdventureTrigger.Verb_ReksioWiezienieOdnaleziony))
                {
                    CutsceneManager.Instance.PlayCutsceneOnce(WiezienieConsts.Cutscenes.OknaTalk1);
                }
                else
                {
                    CutsceneManager.Instance.PlayCutsceneOnce(WiezienieConsts.Cutscenes.epizod3_oknaWiezienie_talk_1);
                }
            }
        }
    }
    [Verb(AdventureVerb.Use, AdventureState.ItemState2)]
    public void PerformVerb1E5(VerbEventArgs args)
    {
        // In each of ItemState2 to ItemState6 only slot 5 has a line, and every other window falls
        // back to the refusal cutscene.
        if (args.Source == this.GraphicsObjects[5])
        {
            CutsceneScript.PlayCutsceneOnce(WiezienieConsts.Cutscenes.epizod5_oknoAlfredoFernandoWiezienie_talk_1);
        }
        else
        {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
        }
    }
    [Verb(AdventureVerb.Use, AdventureState.ItemState3)]
    public void PerformVerb2E5(VerbEventArgs args)
    {
        if (args.Source == this.GraphicsObjects[5])
        {
            // Talk_1 plays until Verb_E5_AlfFerTalk1 is enabled, then talk_2; in ItemState2 slot 5
            // always plays talk_1.
            if (!ManagerScript.TriggerEnabled(AdventureTrigger.Verb_E5_AlfFerTalk1))
            {
                CutsceneScript.PlayCutsceneOnce(WiezienieConsts.Cutscenes.epizod5_oknoAlfredoFernandoWiezienie_talk_1);
            }
            else
            {
                CutsceneScript.PlayCutsceneOnce(WiezienieConsts.Cutscenes.epizod5_oknoAlfredoFernandoWiezienie_talk_2);
            }
        }
        else
        {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
        }
    }
    [Verb(AdventureVerb.Use, AdventureState.ItemState4)]
    public void PerformVerb3E5(VerbEventArgs args)
    {
        if (args.Source == this.GraphicsObjects[5])
        {
            CutsceneScript.PlayCutsceneOnce(WiezienieConsts.Cutscenes.epizod5_oknoAlfredoFernandoWiezienie_talk_3);
        }
        else
        {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
        }
    }
    [Verb(AdventureVerb.Use, AdventureState.ItemState5)]
    public void PerformVerb4E5(VerbEventArgs args)
    {
        if (args.Source == this.GraphicsObjects[5])
        {
            CutsceneScript.PlayCutsceneOnce(WiezienieConsts.Cutscenes.epizod5_oknoAlfredoFernandoWiezienie_talk_4);
        }
        else
        {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
        }
    }

    [Verb(AdventureVerb.Use, AdventureState.ItemState6)]
    public void PerformVerb5E5(VerbEventArgs args)
    {
        if (args.Source == this.GraphicsObjects[5])
        {
            CutsceneScript.PlayCutsceneOnce(WiezienieConsts.Cutscenes.epizod5_oknoAlfredoFernandoWiezienie_talk_5);
        }
        else
        {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
        }
    }

    [Verb(AdventureVerb.UseWith, AdventureState.ItemState1)]
    [Verb(AdventureVerb.UseWith, AdventureState.ItemSpawned)]
    public void PerformUseWith(VerbEventArgs args)
    {
        // Only Kamien gets a window-specific reply; any other item gets the refusal.
        if (args.UseWith.Item == AdventureItemType.Kamien)
        {
            // IndexOf compares references, so the result is the clicked collider's slot from 0 to
            // 9, or -1 if the source is not one of them.
            int idx = Array.IndexOf(GraphicsObjects, args.Source);

            if (idx >= 0)
            {
                // Cutscene ids are offset from epizod3_okno1Wiezienie_talk_1, so the ten window
                // cutscenes need consecutive ids. For example, slot 3 plays talk_1 + 3.
                CutsceneScript.PlayCutsceneOnce(WiezienieConsts.Cutscenes.epizod3_okno1Wiezienie_talk_1 + idx);
            }
            else
            {
                CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
            }
        }
        else
        {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
        }
    }
    [Verb(AdventureVerb.Use, AdventureState.ItemState1)]
    public void Talk2(VerbEventArgs args)
    {
        // In ItemState1 every window plays this same cutscene, whatever the source.
        CutsceneScript.PlayCutsceneOnce(WiezienieConsts.Cutscenes.epizod3_scianaWiezienie_talk_3);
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
        // Adds colliders OknaStart to OknaStart + 9 in order. The slot numbers used by the
        // handlers, such as 5, are positions in this sequence, so reordering the colliders or
        // changing the count changes which window answers.
        for (int i = 0; i < 10; i++)
        {
            this.AddGraphicsObjects(new ObserverCollider[] { ManagerScript.CurrentScene.Colliders[WiezienieConsts.Colliders.OknaStart + i] });
        }

        this.AttachObject();
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        this.DetachObject();
        this.CleanObject();
    }
}
