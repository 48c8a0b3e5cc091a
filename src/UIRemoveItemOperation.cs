/*
 * A queued UI step that plays a button's hide effect and removes the button from the bar when the
 * effect ends. Update keeps the step running until then, and Write saves the operation type and
 * the button's index.
 */
using UnityEngine;

public class UIRemoveItemOperation : IUIBaseOperation {

    private GameUI gameUI;
    private UIItem Item;
    private UIEffect effect;
    private bool isPlaying = false;

    public UIRemoveItemOperation(UIItem item) {
        gameUI = AdventureManager.Instance.GameUI;
        Item = item;
    }

    public UIRemoveItemOperation(GameBinaryReader reader) {
        gameUI = AdventureManager.Instance.GameUI;
        int itemid = reader.ReadInt32();
        Item = AdventureManager.Instance.GameUI.ItemButtons[itemid];
    }


    public void Start() {
        isPlaying = true;
        effect = Item.ShowItem(false);
        // Subscribing after ShowItem returns means the handler sees only this effect's end.
        effect.EffectFinished += new EffectFinshedEventHandler(effect_EffectFinished);
    }

    void effect_EffectFinished(UIEffect effect) {
        // The flag makes sure RemoveItemNow runs only once, even if the event fires again.
        if (isPlaying) {
            isPlaying = false;
            gameUI.RemoveItemNow(Item);
        }
    }

    public bool Update() {
        return isPlaying;
    }

    public void Write(GameBinaryWriter writer) {
        writer.Write((int)UIOperationType.UIRemoveItemOperation);
        writer.Write(System.Array.IndexOf(gameUI.ItemButtons, Item));
    }
}
