/*
 * Runs the landfill valve puzzle. Ten valve flags sit in zawory and form five pairs, each pair
 * feeding one water jet, and the first six valves also control a dripping effect. State triggers
 * move the item from spawned to ready. In the ready state each valve trigger calls OpenClose,
 * which toggles one valve, recolours and animates it, queues the pair's open or close cutscene,
 * and starts or stops the pair's water sound. Once all ten valves are closed it queues a success
 * cutscene. On entering the location InitItem binds the scene's colliders and materials, builds
 * colour clips and restores jets, sounds and dripping from the saved flags; those flags are
 * written after the base data and read back in the same order.
 */
using System;
using UnityEngine;

[AdventureItem(AdventureItemType.ZaworyWysypisko)]
public class Zawor : AdventureItem
{
    /// <summary>
    /// One ZaworState per valve, ten after either constructor. Index i is also the position used in
    /// the scene's Colliders and in the pairing 0/1, 2/3, 4/5, 6/7, 8/9.
    /// </summary>
    public ZaworState[] zawory;
    /// <summary>
    /// Three materials that InitItem copies from the scene and that are indexed by
    /// WysypiskoConsts.Materials constants. OpenClose recolours the entry at zawor_przejsciowy, and
    /// the clips built in InitItem animate its colour.
    /// </summary>
    public Material[] zaworyMaterial;
    /// <summary>
    /// The drip state as last shown or announced. OpenClose compares it with CzyKapie so that
    /// kapanie_start or kapanie_stop is queued only when dripping changes, then refreshes it. It is
    /// not saved; InitItem recomputes it on entry.
    /// </summary>
    public bool kapie;

    /// <summary>
    /// Starting open/closed flags for the ten valves. CreateZaworyStates uses them as defaults for
    /// the valve states. Being static, the
    /// array is shared by every instance.
    /// </summary>
    public static bool[] ZaworStatesEntry = new bool[] {false, true, true, true, false, false, false, true, false, true };

    /// <summary>
    /// New-game constructor: the valve states start from ZaworStatesEntry.
    /// </summary>
    public Zawor()
        : base(Location.Wysypisko, AdventureItemType.ZaworyWysypisko, ObjectType.Item, AdventureItemFlags.CanHighlight, null)
    {
        CreateZaworyStates();
    }

    /// <summary>
    /// Load constructor. The states are created first so the array exists, then exactly ten
    /// booleans are read in index order, which must mirror Write.
    /// </summary>
    public Zawor(GameBinaryReader reader)
        : base(reader)
    {
        CreateZaworyStates();

        for (var i = 0; i < 10; i++)
        {
            zawory[i].Opened = reader.ReadBoolean();
        }
    }

    /// <summary>
    /// True only when every valve is closed; the first open valve ends the check early. OpenClose
    /// uses it to decide on the success cutscene.
    /// </summary>
    private bool CheckEnd()
    {
        for (var i = 0; i < zawory.Length; i++)
        {
            if (zawory[i].Opened == true)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Dripping depends only on valves 0–5, the pairs behind jets A, B and C. Any open one among
    /// them means dripping, so valves 6–9 never affect it.
    /// </summary>
    private bool CzyKapie()
    {
        for (var i = 0; i < 6; i++)
        {
            if (zawory[i].Opened == true)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Writes the base data first, then the ten Opened flags in index order, which is the layout
    /// the load constructor reads back.
    /// </summary>
    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);

        for (var i = 0; i < 10; i++)
        {
            writer.Write(zawory[i].Opened);
        }
    }
    #region Obsługa Eventów

    #region Sceny Logiczne Rozdziału
    /// <summary>
    /// The attributes drive the item's states: StartEpisode2 spawns it, RuryTask_Start makes the
    /// valves usable (ItemReady), RuryTask_Done moves it to ItemState1 and RuchOporuPojmany
    /// finishes it. The handler itself has nothing to do.
    /// </summary>
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_E2_RuryTask_Start, AdventureState.ItemReady)]
    [Trigger(AdventureState.ItemReady, AdventureTrigger.Verb_E2_RuryTask_Done, AdventureState.ItemState1)]
    [Trigger(AdventureState.ItemState1, AdventureTrigger.Verb_E3_RuchOporuPojmany, AdventureState.ItemFinished)]
    public void Epsiode2(StateEventArgs arg)
    {
        // Nic nie trzeba zmieniać w scenie
    }
    #endregion
    #region Materiał Zaworów
    /// <summary>
    /// Sets a valve's material from its current flag: zawor_zamkniety when Opened is true,
    /// zawor_otwarty otherwise.
    /// </summary>
    public void ZmianaMaterialu(AdventureTrigger trigger)
    {
        // The trigger value minus the offset indexes both zawory and the scene Colliders, so it
        // must land in 0–9.
        int colliderIndex = (int)trigger - 96;
        if (zawory[colliderIndex].Opened == true)
        {
            ManagerScript.CurrentScene.Colliders[colliderIndex].renderer.material = zaworyMaterial[WysypiskoConsts.Materials.zawor_zamkniety];
        }
        else
        {
            ManagerScript.CurrentScene.Colliders[colliderIndex].renderer.material = zaworyMaterial[WysypiskoConsts.Materials.zawor_otwarty];
        }
    }
    #endregion

    /// <summary>
    /// Each valve trigger in ItemReady keeps the state at ItemReady and runs OpenClose, so valves
    /// can be toggled any number of times.
    /// </summary>
    [Trigger(AdventureState.ItemReady, AdventureTrigger.Verb_Zawor1E_Use, AdventureState.ItemReady)]
    [Trigger(AdventureState.ItemReady, AdventureTrigger.Verb_Zawor1A_Use, AdventureState.ItemReady)]
    [Trigger(AdventureState.ItemReady, AdventureTrigger.Verb_Zawor2A_Use, AdventureState.ItemReady)]
    [Trigger(AdventureState.ItemReady, AdventureTrigger.Verb_Zawor1B_Use, AdventureState.ItemReady)]
    [Trigger(AdventureState.ItemReady, AdventureTrigger.Verb_Zawor2B_Use, AdventureState.ItemReady)]
    [Trigger(AdventureState.ItemReady, AdventureTrigger.Verb_Zawor1C_Use, AdventureState.ItemReady)]
    [Trigger(AdventureState.ItemReady, AdventureTrigger.Verb_Zawor2C_Use, AdventureState.ItemReady)]
    [Trigger(AdventureState.ItemReady, AdventureTrigger.Verb_Zawor1D_Use, AdventureState.ItemReady)]
    [Trigger(AdventureState.ItemReady, AdventureTrigger.Verb_Zawor2D_Use, AdventureState.ItemReady)]
    [Trigger(AdventureState.ItemReady, AdventureTrigger.Verb_Zawor2E_Use, AdventureState.ItemReady)]
    public void OpenClose(StateEventArgs arg)
    {
        // Same mapping as ZmianaMaterialu; a trigger other than the ten valve triggers would index
        // out of range.
        int colliderIndex = (int)arg.Trigger - 96;
        // Closing sets the transitional material to white and plays "close"; opening sets it to
        // red and plays "open". The clips built in InitItem then fade that colour between red and
        // white.
        if (zawory[colliderIndex].Opened == true)
        {
            zawory[colliderIndex].Opened = false;
            zaworyMaterial[WysypiskoConsts.Materials.zawor_przejsciowy].color = Color.white;
            ManagerScript.CurrentScene.Colliders[colliderIndex].renderer.material = zaworyMaterial[WysypiskoConsts.Materials.zawor_przejsciowy];
            ManagerScript.CurrentScene.Colliders[colliderIndex].animation.Play("close");
        }
        else
        {
            zawory[colliderIndex].Opened = true;
            zaworyMaterial[WysypiskoConsts.Materials.zawor_przejsciowy].color = Color.red;
            ManagerScript.CurrentScene.Colliders[colliderIndex].renderer.material = zaworyMaterial[WysypiskoConsts.Materials.zawor_przejsciowy];
            ManagerScript.CurrentScene.Colliders[colliderIndex].animation.Play("open");
        }


        // A pair's jet counts as stopped only when both of its valves are closed. One branch runs
        // after every toggle, so closing one valve while its partner is still open queues that
        // pair's open cutscene and plays its water sound again.
        switch (colliderIndex)
        {
            case 0:
            case 1:
                // The two flags being equal and the second being false means both valves of the
                // pair are closed.
                if (zawory[0].Opened == zawory[1].Opened && zawory[1].Opened == false)
                {
                    CutsceneManager.Instance.GlobalBreakLock = true;
                    CutsceneScript.QueueCutscene(WysypiskoConsts.Cutscenes.zawor_A_close);

                    SoundSystem.Instance.StopEvent(SoundSystemEvents.WysypiskoSpeech.Wysypisko.snd_Wysyp_woda0);

                    // The drip stop is announced only on a change. Example: kapie is true and
                    // valves 0–5 are now all closed, so CzyKapie is false and differs from kapie;
                    // AlfredoWy's idle behaviour is then disabled and kapanie_stop is queued. If
                    // dripping had already stopped, nothing is queued.
                    if (CzyKapie() == false && kapie != CzyKapie())
                    {
                        CutsceneManager.Instance.GlobalBreakLock = true;
                        (ManagerScript.GetAdventureNPC(AdventureItemType.AlfredoWy).IdleBehaviourScript as CutsceneIdleBehaviour).Enabled = false;
                        CutsceneScript.QueueCutscene(WysypiskoConsts.Cutscenes.kapanie_stop);
                    }
                }
                else
                {
                    CutsceneManager.Instance.GlobalBreakLock = true;
                    CutsceneScript.QueueCutscene(WysypiskoConsts.Cutscenes.zawor_A_open);
                    SoundSystem.Instance.PlayEvent(SoundSystemEvents.WysypiskoSpeech.Wysypisko.snd_Wysyp_woda0);
                    // The mirror case: kapie was false and some valve among 0–5 is now open.
                    // AlfredoWy's idle behaviour is enabled and set to GoingIdle before
                    // kapanie_start is queued.
                    if (CzyKapie() == true && kapie != CzyKapie())
                    {
                        (ManagerScript.GetAdventureNPC(AdventureItemType.AlfredoWy).IdleBehaviourScript as CutsceneIdleBehaviour).Enabled = true;
                        CutsceneManager.Instance.GlobalBreakLock = true;
                        (ManagerScript.GetAdventureNPC(AdventureItemType.AlfredoWy).IdleBehaviourScript as CutsceneIdleBehaviour).Status = IdleStatus.GoingIdle;
                        CutsceneScript.QueueCutscene(WysypiskoConsts.Cutscenes.kapanie_start);
                    }

                }
                // Stores the current drip state so the next toggle compares against it.
                kapie = CzyKapie();
                break;
            // Pairs B and C repeat pair A's logic with their own cutscenes and water sounds.
            case 2:
            case 3:
                if (zawory[2].Opened == zawory[3].Opened && zawory[3].Opened == false)
                {
                    CutsceneManager.Instance.GlobalBreakLock = true;
                    CutsceneScript.QueueCutscene(WysypiskoConsts.Cutscenes.zawor_B_close);

                    SoundSystem.Instance.StopEvent(SoundSystemEvents.WysypiskoSpeech.Wysypisko.snd_Wysyp_woda1);
                    if (CzyKapie() == false && kapie != CzyKapie())
                    {
                        CutsceneManager.Instance.GlobalBreakLock = true;
                        (ManagerScript.GetAdventureNPC(AdventureItemType.AlfredoWy).IdleBehaviourScript as CutsceneIdleBehaviour).Enabled = false;
                        CutsceneScript.QueueCutscene(WysypiskoConsts.Cutscenes.kapanie_stop);
                    }

                }
                else
                {
                    CutsceneManager.Instance.GlobalBreakLock = true;
                    CutsceneScript.QueueCutscene(WysypiskoConsts.Cutscenes.zawor_B_open);
                    SoundSystem.Instance.PlayEvent(SoundSystemEvents.WysypiskoSpeech.Wysypisko.snd_Wysyp_woda1);
                    if (CzyKapie() == true && kapie != CzyKapie())
                    {
                        CutsceneManager.Instance.GlobalBreakLock = true;
                        (ManagerScript.GetAdventureNPC(AdventureItemType.AlfredoWy).IdleBehaviourScript as CutsceneIdleBehaviour).Enabled = true;
                        (ManagerScript.GetAdventureNPC(AdventureItemType.AlfredoWy).IdleBehaviourScript as CutsceneIdleBehaviour).Status = IdleStatus.GoingIdle;
                        CutsceneScript.QueueCutscene(WysypiskoConsts.Cutscenes.kapanie_start);
                    }

                }
                kapie = CzyKapie();
                break;
            case 4:
            case 5:
                if (zawory[4].Opened == zawory[5].Opened && zawory[5].Opened == false)
                {
                    CutsceneManager.Instance.GlobalBreakLock = true;
                    CutsceneScript.QueueCutscene(WysypiskoConsts.Cutscenes.zawor_C_close);

                    SoundSystem.Instance.StopEvent(SoundSystemEvents.WysypiskoSpeech.Wysypisko.snd_Wysyp_woda2);

                    if (CzyKapie() == false && kapie != CzyKapie())
                    {
                        CutsceneManager.Instance.GlobalBreakLock = true;
                        (ManagerScript.GetAdventureNPC(AdventureItemType.AlfredoWy).IdleBehaviourScript as CutsceneIdleBehaviour).Enabled = false;
                        CutsceneScript.QueueCutscene(WysypiskoConsts.Cutscenes.kapanie_stop);
                    }


                }
                else
                {
                    CutsceneManager.Instance.GlobalBreakLock = true;
                    CutsceneScript.QueueCutscene(WysypiskoConsts.Cutscenes.zawor_C_open);
                    SoundSystem.Instance.PlayEvent(SoundSystemEvents.WysypiskoSpeech.Wysypisko.snd_Wysyp_woda2);
                    if (CzyKapie() == true && kapie != CzyKapie())
                    {
                        CutsceneManager.Instance.GlobalBreakLock = true;
                        (ManagerScript.GetAdventureNPC(AdventureItemType.AlfredoWy).IdleBehaviourScript as CutsceneIdleBehaviour).Enabled = true;
                        (ManagerScript.GetAdventureNPC(AdventureItemType.AlfredoWy).IdleBehaviourScript as CutsceneIdleBehaviour).Status = IdleStatus.GoingIdle;
                        CutsceneScript.QueueCutscene(WysypiskoConsts.Cutscenes.kapanie_start);
                    }


                
                }
                kapie = CzyKapie();
                break;
            // Pairs D and E (valves 6–9) only switch their jet cutscene and sound. They never
            // change dripping, so kapie is left untouched.
            case 6:
            case 7:
                if (zawory[6].Opened == zawory[7].Opened && zawory[7].Opened == false)
                {
                    CutsceneManager.Instance.GlobalBreakLock = true;
                    CutsceneScript.QueueCutscene(WysypiskoConsts.Cutscenes.zawor_D_close);
                    SoundSystem.Instance.StopEvent(SoundSystemEvents.WysypiskoSpeech.Wysypisko.snd_Wysyp_woda3);
                }
                else
                {
                    CutsceneManager.Instance.GlobalBreakLock = true;
                    CutsceneScript.QueueCutscene(WysypiskoConsts.Cutscenes.zawor_D_open);
                    SoundSystem.Instance.PlayEvent(SoundSystemEvents.WysypiskoSpeech.Wysypisko.snd_Wysyp_woda3);

                }
                break;
            case 8:
            case 9:
                
                if (zawory[8].Opened == zawory[9].Opened && zawory[9].Opened == false)
                {
                    CutsceneManager.Instance.GlobalBreakLock = true;
                    CutsceneScript.QueueCutscene(WysypiskoConsts.Cutscenes.zawor_E_close);

                    SoundSystem.Instance.StopEvent(SoundSystemEvents.WysypiskoSpeech.Wysypisko.snd_Wysyp_woda4);
                }
                else
                {
                    CutsceneManager.Instance.GlobalBreakLock = true;
                    CutsceneScript.QueueCutscene(WysypiskoConsts.Cutscenes.zawor_E_open);
                    SoundSystem.Instance.PlayEvent(SoundSystemEvents.WysypiskoSpeech.Wysypisko.snd_Wysyp_woda4);
                }
                break;
        }

        // This check runs after the pair handling, so when the last open valve is shut, the
        // success cutscene is queued after that toggle's close cutscene.
        if (CheckEnd() == true)
        {
            CutsceneManager.Instance.GlobalBreakLock = true;
            CutsceneScript.QueueCutscene(WysypiskoConsts.Cutscenes.zawor_sukces);
        }
    }

    /// <summary>
    /// Handles Use in ItemReady by playing the clicked valve's own cutscene. The toggle itself
    /// happens in OpenClose when a valve trigger fires.
    /// </summary>
    [Verb(AdventureVerb.Use, AdventureState.ItemReady)]
    public void OpenZawor(VerbEventArgs args)
    {
        // The clicked collider's position in the scene Colliders is taken as the valve index. If
        // the source is not in that array, IndexOf returns -1 and zawory[-1] throws.
        int index = Array.IndexOf(ManagerScript.CurrentScene.Colliders, args.Source as ObserverCollider);
        if (zawory[index].Opened == true)
        {
            // Per-valve cutscene ids are spaced two apart from zawor_1A_open and zawor_1A_close.
            // Example: an open valve 3 plays zawor_1A_close + 6.
            CutsceneScript.PlayCutsceneOnce(WysypiskoConsts.Cutscenes.zawor_1A_close + 2 * index);
        }
        else
        {
            CutsceneScript.PlayCutsceneOnce(WysypiskoConsts.Cutscenes.zawor_1A_open + 2 * index);
        }
    }
    /// <summary>
    /// In ItemSpawned, ItemState1 and ItemFinished the valves refuse every Use with a fixed
    /// cutscene.
    /// </summary>
    [Verb(AdventureVerb.Use, AdventureState.ItemFinished)]
    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    [Verb(AdventureVerb.Use, AdventureState.ItemState1)]
    public void NieDotykac(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(WysypiskoConsts.Cutscenes.zawory_nie_dotykac);
    }
    #region Obsługa VERB NA BIEŻĄCĄ LOKALIZACJĘ

    /// <summary>
    /// UseWith with any item, in any state, gets the global refusal cutscene.
    /// </summary>
    [Verb(AdventureVerb.UseWith, AdventureState.Any)]
    public void DontUseWith(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
    }

    #endregion

    /// <summary>
    /// Sets up the scene only when the entered location is the item's own.
    /// </summary>
    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location)
    {
        if (location == this.ItemLocation)
        {
            InitItem();
        }
    }
    /// <summary>
    /// Binds the ten valve colliders and three materials, then restores the visuals. In ItemSpawned
    /// or ItemReady it builds the colour clips and shows jets, sounds and dripping from the valve
    /// flags. In any other state it stops and hides all jets and the dripping.
    /// </summary>
    private void InitItem()
    {
        AnimationClip open = new AnimationClip();
        AnimationClip close;

        ObserverCollider[] zaworyCollider = new ObserverCollider[10];
        // Copies ten colliders starting at zawor_1 and three materials starting at zawor_otwarty.
        // The scene arrays must hold that many from those offsets, or Array.Copy throws.
        Array.Copy(ManagerScript.CurrentScene.Colliders, WysypiskoConsts.Colliders.zawor_1, zaworyCollider, 0, 10);
        zaworyMaterial = new Material[3];
        Array.Copy(ManagerScript.CurrentScene.Materials, WysypiskoConsts.Materials.zawor_otwarty, zaworyMaterial, 0, 3);
        AddGraphicsObjects(zaworyCollider);
        AttachObject();

        if (CurrentState == AdventureState.ItemSpawned || CurrentState == AdventureState.ItemReady)
        {
            for (var i = 0; i < 10; i++)
            {
                // The open clip fades the material colour over one second from white (1,1,1,1) to
                // red (1,0,0,1): r and a stay at 1 while g and b go from 1 to 0. The empty path
                // targets the object that holds the Animation.
                open = ManagerScript.CurrentScene.Colliders[i].animation.GetClip("open");
                AnimationCurve material = new AnimationCurve(
                                                    new Keyframe(0, 1),
                                                    new Keyframe(1, 1));
                open.SetCurve(string.Empty, typeof(Material), "_Color.r", material);

                material = new AnimationCurve(
                                    new Keyframe(0, 1),
                                    new Keyframe(1, 0));
                open.SetCurve(string.Empty, typeof(Material), "_Color.g", material);

                material = new AnimationCurve(
                                    new Keyframe(0, 1),
                                    new Keyframe(1, 0));
                open.SetCurve(string.Empty, typeof(Material), "_Color.b", material);

                material = new AnimationCurve(
                                    new Keyframe(0, 1),
                                    new Keyframe(1, 1));
                open.SetCurve(string.Empty, typeof(Material), "_Color.a", material);



                // The close clip is the reverse, fading from red (1,0,0,1) to white (1,1,1,1) over
                // one second.
                close = ManagerScript.CurrentScene.Colliders[i].animation.GetClip("close");

                material = new AnimationCurve(
                                    new Keyframe(0, 1),
                                    new Keyframe(1, 1));
                close.SetCurve(string.Empty, typeof(Material), "_Color.r", material);

                material = new AnimationCurve(
                                    new Keyframe(0, 0),
                                    new Keyframe(1, 1));
                close.SetCurve(string.Empty, typeof(Material), "_Color.g", material);

                material = new AnimationCurve(
                    new Keyframe(0, 0),
                    new Keyframe(1, 1));
                close.SetCurve(string.Empty, typeof(Material), "_Color.b", material);

                material = new AnimationCurve(
                    new Keyframe(0, 1),
                    new Keyframe(1, 1));
                close.SetCurve(string.Empty, typeof(Material), "_Color.a", material);

                
                
                // Valves whose current Opened flag is true are turned 90 degrees about Z and given
                // the zawor_zamkniety material.
                if (zawory[i].Opened == true)
                {
                    ManagerScript.CurrentScene.Colliders[i].transform.localEulerAngles = new Vector3(0, 0, 90);
                    ManagerScript.CurrentScene.Colliders[i].transform.renderer.material = zaworyMaterial[WysypiskoConsts.Materials.zawor_zamkniety];
                }
            }

            // For each pair, a jet whose two valves are both closed is stopped and hidden;
            // otherwise its water sound is started. This matches what OpenClose does on toggles.
            if (zawory[0].Opened == zawory[1].Opened && zawory[1].Opened == false)
            {
                ManagerScript.CurrentScene.Animations[WysypiskoConsts.Animations.chlustA].Stop();
                ManagerScript.CurrentScene.Animations[WysypiskoConsts.Animations.chlustA].Hide();
            }
            else
            {
                SoundSystem.Instance.PlayEvent(SoundSystemEvents.WysypiskoSpeech.Wysypisko.snd_Wysyp_woda0);
            }

            if (zawory[2].Opened == zawory[3].Opened && zawory[3].Opened == false)
            {
                ManagerScript.CurrentScene.Animations[WysypiskoConsts.Animations.chlustB].Stop();
                ManagerScript.CurrentScene.Animations[WysypiskoConsts.Animations.chlustB].Hide();
            }
            else
            {
                SoundSystem.Instance.PlayEvent(SoundSystemEvents.WysypiskoSpeech.Wysypisko.snd_Wysyp_woda1);
            }

            if (zawory[4].Opened == zawory[5].Opened && zawory[5].Opened == false)
            {
                ManagerScript.CurrentScene.Animations[WysypiskoConsts.Animations.chlustC].Stop();
                ManagerScript.CurrentScene.Animations[WysypiskoConsts.Animations.chlustC].Hide();
            }
            else
            {
                SoundSystem.Instance.PlayEvent(SoundSystemEvents.WysypiskoSpeech.Wysypisko.snd_Wysyp_woda2);

            }

            if (zawory[6].Opened == zawory[7].Opened && zawory[7].Opened == false)
            {
                ManagerScript.CurrentScene.Animations[WysypiskoConsts.Animations.chlustD].Stop();
                ManagerScript.CurrentScene.Animations[WysypiskoConsts.Animations.chlustD].Hide();
            }
            else
            {
                SoundSystem.Instance.PlayEvent(SoundSystemEvents.WysypiskoSpeech.Wysypisko.snd_Wysyp_woda3);

            }

            if (zawory[8].Opened == zawory[9].Opened && zawory[9].Opened == false)
            {
                ManagerScript.CurrentScene.Animations[WysypiskoConsts.Animations.chlustE].Stop();
                ManagerScript.CurrentScene.Animations[WysypiskoConsts.Animations.chlustE].Hide();
            }
            else
            {
                SoundSystem.Instance.PlayEvent(SoundSystemEvents.WysypiskoSpeech.Wysypisko.snd_Wysyp_woda4);

            }


            // Sets kapie to the drip state actually shown, so OpenClose's change detection starts
            // from what the player sees.
            if (CzyKapie() == true)
            {
                kapie = true;
                ManagerScript.CurrentScene.Animations[WysypiskoConsts.Animations.kapanie].Play();
            }
            else
            {
                kapie = false;
                ManagerScript.CurrentScene.Animations[WysypiskoConsts.Animations.kapanie].Stop();
                ManagerScript.CurrentScene.Animations[WysypiskoConsts.Animations.kapanie].Hide();
            }
        }
        else
        {
            // Outside ItemSpawned and ItemReady no water is shown at all, whatever the saved valve
            // flags say.
            ManagerScript.CurrentScene.Animations[WysypiskoConsts.Animations.chlustA].Stop();
            ManagerScript.CurrentScene.Animations[WysypiskoConsts.Animations.chlustA].Hide();

            ManagerScript.CurrentScene.Animations[WysypiskoConsts.Animations.chlustB].Stop();
            ManagerScript.CurrentScene.Animations[WysypiskoConsts.Animations.chlustB].Hide();

            ManagerScript.CurrentScene.Animations[WysypiskoConsts.Animations.chlustC].Stop();
            ManagerScript.CurrentScene.Animations[WysypiskoConsts.Animations.chlustC].Hide();

            ManagerScript.CurrentScene.Animations[WysypiskoConsts.Animations.chlustD].Stop();
            ManagerScript.CurrentScene.Animations[WysypiskoConsts.Animations.chlustD].Hide();

            ManagerScript.CurrentScene.Animations[WysypiskoConsts.Animations.chlustE].Stop();
            ManagerScript.CurrentScene.Animations[WysypiskoConsts.Animations.chlustE].Hide();

            ManagerScript.CurrentScene.Animations[WysypiskoConsts.Animations.kapanie].Stop();
            ManagerScript.CurrentScene.Animations[WysypiskoConsts.Animations.kapanie].Hide();
        }

    }

    /// <summary>
    /// Runs for any location being left, without comparing it to ItemLocation.
    /// </summary>
    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        DetachObject();
        CleanObject();
    }

    /// <summary>
    /// Rebuilds all ten states from ZaworStatesEntry, replacing any earlier array. Each state
    /// stores its open cutscene id, zawor_1A_open + 2*i, the same spacing OpenZawor uses.
    /// </summary>
    private void CreateZaworyStates()
    {
        zawory = new ZaworState[10];
        for (int i = 0; i < 10; i++)
        {
            zawory[i] = new ZaworState(WysypiskoConsts.Cutscenes.zawor_1A_open + 2 * i, ZaworStatesEntry[i]);
        }
    }
    #endregion
}

/// <summary>
/// Holder for one valve: its open cutscene id and whether it is open.
/// </summary>
public class ZaworState
{
    public int CutsceneId;
    public bool Opened;

    public ZaworState(int cutsceneId, bool opened)
    {
        CutsceneId = cutsceneId;
        Opened = opened;
    }
}
