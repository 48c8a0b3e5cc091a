/*
 * Drives a statue item at Location.PrzedSiedzibaBurmistrza that only takes part in episode 5.
 * StartEpisode5 spawns it, and Verb_PSB_Przejscie_Active then moves it to PSB_Przejscie_Active.
 * Each state decides which of its two colliders, PomnikDzwgnia or PomnikPrzejscie, sits on layer 0
 * and which sits on layer 11, so the one Use verb plays a different cutscene in each state.
 * Entering its location registers both colliders, applies the layers for the state and attaches
 * the item. Leaving a location detaches it and cleans it up.
 */
using UnityEngine;

[AdventureItem(AdventureItemType.PominkPSB)]
public class PominkPSB : AdventureItem
{
    public PominkPSB() : base(Location.PrzedSiedzibaBurmistrza, AdventureItemType.PominkPSB, ObjectType.Item, AdventureItemFlags.CanHighlight)
    {
    }

    public PominkPSB(GameBinaryReader reader) : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

    /***************************************************
     *************** TRIGGERS **************************
     ***************************************************/
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode5, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_PSB_Przejscie_Active, AdventureState.PSB_Przejscie_Active)]
    public void ItemAllowedTransitions(StateEventArgs args)
    {
    }

    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void PerformVerb(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(PSBConsts.Cutscenes.epizod5_statula_talk_1);
    }

    [Verb(AdventureVerb.Use, AdventureState.PSB_Przejscie_Active)]
    public void SetLocationSB(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(PSBConsts.Cutscenes.epizod5_SB_Exit);
    }

    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location)
    {
        // EnterLocation is declared for state Any and is called with every location entered, so
        // this check limits setup to this item's own scene.
        if (location == ItemLocation)
        {
            InitItem();
        }
    }

    private void InitItem()
    {
        AddGraphicsObjects(ManagerScript.CurrentScene.Colliders[PSBConsts.Colliders.PomnikDzwgnia]);
        AddGraphicsObjects(ManagerScript.CurrentScene.Colliders[PSBConsts.Colliders.PomnikPrzejscie]);
        SetItemState();
        
        // The item is attached in every state, including ItemNotSpawnedYet, where the layer
        // settings above still apply.
        AttachObject();
    }

    private void SetItemState()
    {
        Transform _kollizja = ManagerScript.CurrentScene.Colliders[PSBConsts.Colliders.PomnikDzwgnia].transform;
        Transform _kollizja2 = ManagerScript.CurrentScene.Colliders[PSBConsts.Colliders.PomnikPrzejscie].transform;

        // Any state not listed below leaves both colliders on their current layers.
        switch (CurrentState)
        {
            case AdventureState.ItemNotSpawnedYet:
                SetLayer(_kollizja, 11);
                SetLayer(_kollizja2, 11);
                break;
            case AdventureState.ItemSpawned:

                SetLayer(_kollizja, 0);
                SetLayer(_kollizja2, 11);
                break;
            case AdventureState.PSB_Przejscie_Active:
                SetLayer(_kollizja, 11);
                SetLayer(_kollizja2, 0);
                // Only the local x of PomnikParent is replaced; y and z are kept. The Vector3 is
                // copied out, edited and written back because a struct returned by a property
                // cannot be changed in place.
                Vector3 _pom = ManagerScript.CurrentScene.SceneObjects[PSBConsts.Objects.PomnikParent].transform.localPosition;
                _pom.x = -3.289515f;
                ManagerScript.CurrentScene.SceneObjects[PSBConsts.Objects.PomnikParent].transform.localPosition = _pom;
                break;
        }
    }

    public override bool IsHintObjectVisible(GameObject gameobject)
    {
        // Outside Episode5, hints stay hidden whatever the state is; in episode 5 the base class
        // decides.
        if (ManagerScript.CurrentEpisode != Episode.Episode5)
        {
            return false;
        }

        return base.IsHintObjectVisible(gameobject);
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        // This runs for any location left, without the location check that EnterLocation uses.
        DetachObject();
        CleanObject();
    }
}
