/*
 * A queued UI step that refreshes a button's graphic from its adventure item and pops it in again.
 * It finishes at once.
 */
using UnityEngine;

public class UIUpdateItemOperation : IUIBaseOperation {

    private GameUI gameUI;
    private UIItem Item;

    public UIUpdateItemOperation(UIItem item) {
        gameUI = AdventureManager.Instance.GameUI;
        Item = item;
    }

    public UIUpdateItemOperation(GameBinaryReader reader) {
        gameUI = AdventureManager.Instance.GameUI;
        int itemid = reader.ReadInt32();
        Item = AdventureManager.Instance.GameUI.ItemButtons[itemid];
    }


    public void Start() {
        gameUI.UpdateButtonGfx(AdventureManager.Instance.GetAdventureItem((AdventureItemType)Item.AdventureItem));
        // The scale is set to zero so ShowItem grows the button from nothing.
        Item.SetLocalScale(Vector3.zero);
        Item.ShowItem(true);
    }

    public bool Update() {
        return false;
    }

    public void Write(GameBinaryWriter writer) {
        writer.Write((int)UIOperationType.UIUpdateItemOperation);
        writer.Write(System.Array.IndexOf(gameUI.ItemButtons, Item));
    }
}
