/*
 * Defines five adventure items placed in location PiwnicaKretesa1, plus a class of index constants
 * for that location's scene. Each item declares its state machine through Trigger attributes and
 * its player reactions through Verb attributes; handler bodies add only side effects such as
 * toggling colliders. On every EnterLocation an item checks that the location is its own,
 * registers scene colliders with AddGraphicsObjects, then calls AttachObject. On LeaveLocation it
 * calls DetachObject and then CleanObject. Four of the items move from ItemNotSpawnedYet to
 * ItemSpawned on Verb_Tutorial3, the same trigger that moves TutorialPiwnica1 from ItemState2 to
 * ItemState3.
 */
using UnityEngine;

[AdventureItemAttribute(AdventureItemType.Regal2Piwnica1)]
public class Regal2Piwnica1 : AdventureItem
{
    /// <summary>
    /// Places the item in PiwnicaKretesa1 as a highlightable Item; the state it starts in comes
    /// from the base class.
    /// </summary>
    public Regal2Piwnica1()
        : base(Location.PiwnicaKretesa1, AdventureItemType.Regal2Piwnica1, ObjectType.Item, AdventureItemFlags.CanHighlight)
    {
    }


    /// <summary>
    /// Restores a saved item entirely through the base reader, which must stay symmetric with Write
    /// below.
    /// </summary>
    public Regal2Piwnica1(GameBinaryReader reader)
        : base(reader)
    {
    }

    /// <summary>
    /// Writes only base data because this class adds no saved fields of its own.
    /// </summary>
    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

    /// <summary>
    /// Empty body, because the attributes alone define the transitions: StartEpisode1 maps
    /// ItemNotSpawnedYet back to itself, so the item stays unspawned, and only Verb_Tutorial3
    /// spawns it.
    /// </summary>
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode1, AdventureState.ItemNotSpawnedYet)]
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.Verb_Tutorial3, AdventureState.ItemSpawned)]
    public void Epsiode(StateEventArgs args)
    {
    }

    /// <summary>
    /// Until the tutorial reaches Verb_Tutorial3, using the item only plays the shared dont_touch
    /// cutscene.
    /// </summary>
    [Verb(AdventureVerb.Use, AdventureState.ItemNotSpawnedYet)]
    public void DontTouch(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(Piwnica1Consts.Cutscenes.dont_touch);
    }
    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void Use(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(Piwnica1Consts.Cutscenes.regal2);
    }



    /// <summary>
    /// Registered for any state and raised for every location entered, so the ItemLocation
    /// comparison keeps the item from binding colliders in other rooms.
    /// </summary>
    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location)
    {
        if (location == ItemLocation)
        {
            InitItem();
        }
    }

    /// <summary>
    /// Binds the single collider at Colliders index Regal2 (10) in the current scene, so the scene
    /// must be loaded before this runs.
    /// </summary>
    private void InitItem()
    {
        AddGraphicsObjects(new ObserverCollider[]
                               {
                                   ManagerScript.CurrentScene.Colliders[Piwnica1Consts.Colliders.Regal2]
                               });

        AttachObject();

    }
    /// <summary>
    /// Does not compare the location, so it detaches and cleans on every location leave, including
    /// rooms the item was never attached in.
    /// </summary>
    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        DetachObject();
        CleanObject();
    }
}



[AdventureItemAttribute(AdventureItemType.SerPiwnica1)]
public class SerPiwnica1 : AdventureItem
{
    /// <summary>
    /// Cached from the current scene by InitItem and set back to null in LeaveLocation, so these
    /// references are valid only while the player is in this location.
    /// </summary>
    private GameObject ser2Blocker;
    private GameObject ser1Collider;
    private GameObject ser2Collider;

    public GameObject serScianyState2;

    public SerPiwnica1()
        : base(Location.PiwnicaKretesa1, AdventureItemType.SerPiwnica1, ObjectType.Item, AdventureItemFlags.CanHighlight, new[] {30})
    {
    }


    public SerPiwnica1(GameBinaryReader reader)
        : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }



    /// <summary>
    /// Moves from ItemTaken to ItemFinished on Verb_PralkaSerPiwnica1Mix and shows the second
    /// cheese collider and its blocker. It relies on the fields cached by InitItem, so it must fire
    /// while the location is loaded.
    /// </summary>
    [Trigger(AdventureState.ItemTaken, AdventureTrigger.Verb_PralkaSerPiwnica1Mix, AdventureState.ItemFinished)]
    public void SerPut(StateEventArgs args)
    {
        ser2Collider.SetActiveRecursively(true);
        ser2Blocker.SetActiveRecursively(true);
    }

    /// <summary>
    /// When the spawned item is taken, hides the first collider so the picked-up cheese can no
    /// longer be clicked. InitItem re-applies the same hiding when the room is re-entered in
    /// ItemTaken.
    /// </summary>
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_SerPiwnica1Take, AdventureState.ItemTaken)]
    public void TakingItem(StateEventArgs args)
    {
        ser1Collider.SetActiveRecursively(false);
    }

    /// <summary>
    /// The same two attributes as on the other spawnable items, listed in reverse order: spawned by
    /// Verb_Tutorial3, left unspawned by StartEpisode1.
    /// </summary>
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.Verb_Tutorial3, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode1, AdventureState.ItemNotSpawnedYet)]
    public void Epsiode(StateEventArgs args)
    {
    }

    [Verb(AdventureVerb.Use, AdventureState.ItemNotSpawnedYet)]
    public void DontTouch(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(Piwnica1Consts.Cutscenes.dont_touch);
    }
    /// <summary>
    /// Using the spawned item plays ser_take; this handler does not set ItemTaken itself, which
    /// happens only through the Verb_SerPiwnica1Take trigger.
    /// </summary>
    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void First(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(Piwnica1Consts.Cutscenes.ser_take);
    }

    /// <summary>
    /// Registered for AdventureState.Any, so combining anything with this item plays the global
    /// refusal cutscene in every state.
    /// </summary>
    [Verb(AdventureVerb.UseWith, AdventureState.Any)]
    public void DontUseWith(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.ReksioNoCanDo);
    }

    /// <summary>
    /// The Verb filter already limits this to ItemFinished for this item, so in practice the result
    /// depends on ObrazPiwnica1. For example, if ObrazPiwnica1 is still ItemTaken, wieza_no_ready
    /// plays instead of haczyk_exit.
    /// </summary>
    [Verb(AdventureVerb.Use, AdventureState.ItemFinished)]
    public void UseFinished(VerbEventArgs args)
    {
        if (AdventureManager.Instance.CheckItemState(AdventureItemType.SerPiwnica1, AdventureState.ItemFinished) &&
            AdventureManager.Instance.CheckItemState(AdventureItemType.ObrazPiwnica1, AdventureState.ItemFinished))
        {
            CutsceneScript.PlayCutsceneOnce(Piwnica1Consts.Cutscenes.haczyk_exit);
        }
        else
        {
            CutsceneScript.PlayCutsceneOnce(Piwnica1Consts.Cutscenes.wieza_no_ready);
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

    /// <summary>
    /// Runs on every entry into the location, so the cached objects are fetched again and the
    /// collider layout is rebuilt from the saved CurrentState.
    /// </summary>
    private void InitItem()
    {
        ser1Collider = ManagerScript.CurrentScene.Colliders[Piwnica1Consts.Colliders.Ser1].gameObject;
        ser2Collider = ManagerScript.CurrentScene.Colliders[Piwnica1Consts.Colliders.Ser2].gameObject;
        ser2Blocker = ManagerScript.CurrentScene.SceneObjects[Piwnica1Consts.Objects.ser2Blocker];



        // States with no case here, for example any ItemState1 to ItemState5, register no
        // colliders and skip AttachObject, leaving the item inert in the room.
        switch (CurrentState)
        {
            // Before the cheese is taken, both colliders are registered, but Ser2 and its blocker
            // are hidden. Only Ser1 can then be clicked, whether or not the item has spawned yet.
            case AdventureState.ItemNotSpawnedYet:
            case AdventureState.ItemSpawned:
                AddGraphicsObjects(new ObserverCollider[]
                                       {
                                           ManagerScript.CurrentScene.Colliders[Piwnica1Consts.Colliders.Ser1],
                                           ManagerScript.CurrentScene.Colliders[Piwnica1Consts.Colliders.Ser2]
                                       });

                ser2Collider.SetActiveRecursively(false);
                ser2Blocker.SetActiveRecursively(false);

                AttachObject();
                break;
            // After taking, only Ser2 is registered, but both colliders and the blocker are
            // hidden, so nothing in the room responds until SerPut shows Ser2.
            case AdventureState.ItemTaken:
                AddGraphicsObjects(new[]
                                       {
                                           ManagerScript.CurrentScene.Colliders[Piwnica1Consts.Colliders.Ser2]
                                       });

                AttachObject();

                ser1Collider.SetActiveRecursively(false);
                ser2Collider.SetActiveRecursively(false);
                ser2Blocker.SetActiveRecursively(false);

                break;
            // Reproduces the layout SerPut leaves behind: Ser1 hidden, Ser2 and blocker shown, and
            // Ser2 registered so Use reaches UseFinished.
            case AdventureState.ItemFinished:

                ser1Collider.SetActiveRecursively(false);
                ser2Collider.SetActiveRecursively(true);
                ser2Blocker.SetActiveRecursively(true);

                AddGraphicsObjects(new[]
                                       {
                                           ManagerScript.CurrentScene.Colliders[Piwnica1Consts.Colliders.Ser2]
                                       });

                AttachObject();
                break;
        }
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        // Clearing the cached references drops scene objects that belong to the room being left;
        // InitItem fetches fresh ones on the next entry.
        ser2Blocker = null;
        ser1Collider = null;
        ser2Collider = null;

        DetachObject();
        CleanObject();
    }
}




[AdventureItemAttribute(AdventureItemType.SkrzypcePiwnica1)]
public class SkrzypcePiwnica1 : AdventureItem
{
    public SkrzypcePiwnica1()
        : base(Location.PiwnicaKretesa1, AdventureItemType.SkrzypcePiwnica1, ObjectType.Item, AdventureItemFlags.CanHighlight)
    {
    }


    public SkrzypcePiwnica1(GameBinaryReader reader)
        : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

    /// <summary>
    /// Same spawn rule as the other tutorial-gated items: only Verb_Tutorial3 moves it to
    /// ItemSpawned.
    /// </summary>
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.Verb_Tutorial3, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode1, AdventureState.ItemNotSpawnedYet)]
    public void Epsiode(StateEventArgs args)
    {
    }

    [Verb(AdventureVerb.Use, AdventureState.ItemNotSpawnedYet)]
    public void DontTouch(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(Piwnica1Consts.Cutscenes.dont_touch);
    }
    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void Use(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(Piwnica1Consts.Cutscenes.skrzypce);
    }


    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location)
    {
        if (location == ItemLocation)
        {
            InitItem();
        }
    }

    /// <summary>
    /// Binds the single collider at index Skrzypce (11); any state gets the same binding, and the
    /// Use verbs decide the reaction.
    /// </summary>
    private void InitItem()
    {
        AddGraphicsObjects(new ObserverCollider[]
                               {
                                   ManagerScript.CurrentScene.Colliders[Piwnica1Consts.Colliders.Skrzypce]
                               });
        AttachObject();
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        DetachObject();
        CleanObject();
    }
}


[AdventureItemAttribute(AdventureItemType.SpodekPiwnica1)]
public class SpodekPiwnica1 : AdventureItem
{
    public SpodekPiwnica1()
        : base(Location.PiwnicaKretesa1, AdventureItemType.SpodekPiwnica1, ObjectType.Item, AdventureItemFlags.CanHighlight)
    {
    }


    public SpodekPiwnica1(GameBinaryReader reader)
        : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.Verb_Tutorial3, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode1, AdventureState.ItemNotSpawnedYet)]
    public void Epsiode(StateEventArgs args)
    {
    }

    [Verb(AdventureVerb.Use, AdventureState.ItemNotSpawnedYet)]
    public void DontTouch(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(Piwnica1Consts.Cutscenes.dont_touch);
    }
    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void Use(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(Piwnica1Consts.Cutscenes.spodek);
    }

    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location)
    {
        if (location == ItemLocation)
        {
            InitItem();
        }
    }

    /// <summary>
    /// Binds collider index Spodek (12); after spawning, Use plays the spodek cutscene, and before
    /// spawning it plays dont_touch.
    /// </summary>
    private void InitItem()
    {
        AddGraphicsObjects(new ObserverCollider[]
                               {
                                   ManagerScript.CurrentScene.Colliders[Piwnica1Consts.Colliders.Spodek]
                               });
        AttachObject();
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        DetachObject();
        CleanObject();
    }
}




[AdventureItemAttribute(AdventureItemType.TutorialPiwnica1)]
public class TutorialPiwnica1 : AdventureItem
{
    public TutorialPiwnica1()
        : base(Location.PiwnicaKretesa1, AdventureItemType.TutorialPiwnica1, ObjectType.Item, AdventureItemFlags.CanHighlight)
    {
    }


    public TutorialPiwnica1(GameBinaryReader reader)
        : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

    /// <summary>
    /// Unlike the other items, StartEpisode1 spawns this one directly, so the tutorial chain can
    /// begin at the start of the episode.
    /// </summary>
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode1, AdventureState.ItemSpawned)]
    public void ItemAllowedTransitions(StateEventArgs args)
    {
    }

    /// <summary>
    /// The attributes form a strict chain, ItemSpawned to ItemState1 through ItemState5, with
    /// Verb_Tutorial1 to Verb_Tutorial5. Each trigger is declared only from the state before it,
    /// for example Verb_Tutorial3 only from ItemState2.
    /// </summary>
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_Tutorial1, AdventureState.ItemState1)]
    public void StartWalkCounter(StateEventArgs args)
    {
    }
    [Trigger(AdventureState.ItemState1, AdventureTrigger.Verb_Tutorial2, AdventureState.ItemState2)]
    public void ShowTutorial1(StateEventArgs args)
    {
    }
    [Trigger(AdventureState.ItemState2, AdventureTrigger.Verb_Tutorial3, AdventureState.ItemState3)]
    public void ShowTutorial3(StateEventArgs args)
    {
    }
    [Trigger(AdventureState.ItemState3, AdventureTrigger.Verb_Tutorial4, AdventureState.ItemState4)]
    public void ShowTutorial4(StateEventArgs args)
    {
    }
    [Trigger(AdventureState.ItemState4, AdventureTrigger.Verb_Tutorial5, AdventureState.ItemState5)]
    public void ShowTutorial5(StateEventArgs args)
    {
    }


    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location)
    {
        if (location == ItemLocation)
        {
            InitItem();
        }
    }

    /// <summary>
    /// Attaches without any colliders and the class declares no Use verb, so this item only tracks
    /// tutorial progress through its state.
    /// </summary>
    private void InitItem()
    {
        AttachObject();
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        DetachObject();
        CleanObject();
    }
}


/// <summary>
/// Integer indices used to look up entries in CurrentScene.Colliders, CurrentScene.SceneObjects and
/// the cutscene player; each value must match the position configured in the scene.
/// </summary>
public class Piwnica1Consts
{
    public class Path
    {
        /// <summary>
        /// A static readonly int without an initializer defaults to 0, so Sciezka0 is index 0.
        /// </summary>
        public static readonly int Sciezka0;
        public static readonly int Sciezka1 = 1;
        public static readonly int Sciezka2 = 2;
    }

    public class Objects
    {
        /// <summary>
        /// Defaults to 0, the first entry of the SceneObjects list.
        /// </summary>
        public static readonly int ReksioObject;

        public static readonly int MainCamera = 1;
        public static readonly int pralkaPush = 2;
        public static readonly int pralkaPushLook = 3;
        public static readonly int pralka1Blocker = 4;
        public static readonly int pralka2Blocker = 5;
        public static readonly int serTake = 6;
        public static readonly int serTakeLook = 7;
        public static readonly int serPut = 8;
        public static readonly int serPutLook = 9;
        /// <summary>
        /// Used by SerPiwnica1 as SceneObjects[10] for the blocker that is shown once the cheese is
        /// finished.
        /// </summary>
        public static readonly int ser2Blocker = 10;
        public static readonly int obrazTake = 11;
        public static readonly int obrazTakeLook = 12;
        public static readonly int obrazPut = 13;
        public static readonly int obrazPutLook = 14;
        public static readonly int kariatydaLook = 15;
        public static readonly int activeObjects = 16;
        public static readonly int deactiveObjects = 17;
        public static readonly int haczykWejscieObject0 = 18;
        public static readonly int haczykWejscieObject1 = 19;
        public static readonly int haczykWejscieObject2 = 20;
        public static readonly int kariatydaUse = 21;
        public static readonly int reksioEnter0 = 22;
        public static readonly int reksioEnter1 = 23;
        public static readonly int pralkaUseEnd = 24;

        public static readonly int regal1 = 25;
        public static readonly int regal2 = 26;
        public static readonly int regal3 = 27;
        public static readonly int rexExitAnim = 28;
    }

    public class Cutscenes
    {
        /// <summary>
        /// Defaults to 0; the numbering below skips some values, so each constant must be checked
        /// against the cutscene list rather than inferred from its neighbours.
        /// </summary>
        public static readonly int haczyk_look;
        public static readonly int haczyk_exit = 1;
        public static readonly int haczyk_proba = 2;
        public static readonly int wieza_no_ready = 3;
        public static readonly int kariatyda = 4;
        public static readonly int obraz_take = 6;
        public static readonly int pralka_move = 7;
        public static readonly int ser_put = 9;
        public static readonly int obraz_put = 10;
        public static readonly int ser_take = 13;
        public static readonly int enter = 14;
        /// <summary>
        /// Shared by all four tutorial-gated items as their reaction to Use before Verb_Tutorial3.
        /// </summary>
        public static readonly int dont_touch = 15;
        public static readonly int zarowka_upomnienie = 16;
        public static readonly int ponaglenie = 17;
        public static readonly int lookAtCamera = 18;
        public static readonly int regal1 = 19;
        public static readonly int regal2 = 20;
        public static readonly int skrzypce = 21;
        public static readonly int spodek = 22;
        public static readonly int mapy = 23;

        public static readonly int tutorial1 = 24;
        public static readonly int tutorial2 = 25;
        public static readonly int tutorial3 = 26;
        public static readonly int tutorial4 = 27;
        public static readonly int tutorial5 = 28;
        public static readonly int tutorial6 = 29;
    }

    /// <summary>
    /// Positions in CurrentScene.Colliders. For example, Ser2 = 4 means InitItem reads
    /// Colliders[4], so reordering the scene's collider list changes which object each item
    /// controls.
    /// </summary>
    public class Colliders
    {
        /// <summary>
        /// Defaults to 0, the first collider in the scene list.
        /// </summary>
        public static readonly int Kariatyda;

        public static readonly int Pralka1 = 1;
        public static readonly int Pralka2 = 2;
        public static readonly int Ser1 = 3;
        public static readonly int Ser2 = 4;
        public static readonly int Obraz1 = 5;
        public static readonly int Obraz2 = 6;
        public static readonly int Haczyk = 7;
        public static readonly int Mapy = 8;
        public static readonly int Regal1 = 9;
        public static readonly int Regal2 = 10;
        public static readonly int Skrzypce = 11;
        public static readonly int Spodek = 12;
    }
}
