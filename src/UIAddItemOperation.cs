/*
 * A queued UI step that pops one inventory button in with a sound and finishes at once, since
 * Update returns false. Write saves the operation type and the button's index in ItemButtons, and
 * the reader constructor reads that index back.
 */
using UnityEngine;

public class UIAddItemOperation : IUIBaseOperation {

    private GameUI gameUI;
    private UIItem Item;

    public UIAddItemOperation(UIItem item) {
        gameUI = AdventureManager.Instance.GameUI;
        Item = item;
    }

    public UIAddItemOperation(GameBinaryReader reader) {
        gameUI = AdventureManager.Instance.GameUI;
        int itemid = reader.ReadInt32();
        // The index is the one Write stored with Array.IndexOf.
        Item = AdventureManager.Instance.GameUI.ItemButtons[itemid];
    }


    public void Start() {
        SoundSystem.Instance.PlayEventOnce(SoundSystemEvents.TasksSpeech.Tasks.snd_nowy_przedmiot);
        Item.ShowItem(true);
    }

    public bool Update() {
        return false;
    }

    public void Write(GameBinaryWriter writer) {
        writer.Write((int)UIOperationType.UIAddItemOperation);
        writer.Write(System.Array.IndexOf(gameUI.ItemButtons, Item));
    }
}
