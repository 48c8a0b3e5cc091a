/*
 * A queued UI step that scrolls the item bar so one button is on screen. It does nothing if the
 * button is missing or already within the visible range. It finishes when the first button reaches
 * the scroll target.
 */
using UnityEngine;

public class UIMakeSureIsVisibleOperation : IUIBaseOperation {

    private GameUI gameUI;
    private UIItem uiItem;
    private float targetPosition;
    private bool isPlaying;

    public UIMakeSureIsVisibleOperation(UIItem item) {
        gameUI = AdventureManager.Instance.GameUI;
        uiItem = item;
    }

    public UIMakeSureIsVisibleOperation(GameBinaryReader reader) {
        gameUI = AdventureManager.Instance.GameUI;
        int itemid = reader.ReadInt32();
        uiItem = AdventureManager.Instance.GameUI.ItemButtons[itemid];
    }

    public void Start() {

        int index = System.Array.IndexOf(gameUI.ItemButtons, uiItem);

        if (index == -1) {
            isPlaying = false;
            return;
        }

        if (index >= gameUI.FirstVisible && index <= gameUI.LastVisible) {
            isPlaying = false;
            return;
        }

        isPlaying = true;

        // +/- 3 item
        index = Mathf.Clamp(index - 3, 0, gameUI.ItemButtons.Length - AdventureManager.Instance.CurrentScene.GameUI.ItemsCount);
        if (Debugger.GameUIDebugger)
            Debug.Log("Scrolling to " + index);
        gameUI.ScrollToItem(index);
        targetPosition = gameUI.targetPositions[0];
    }

    public bool Update() {
        if (!isPlaying) {
            return false;
        }

        // Done once the first button is within 0.1 of the target that ScrollToItem set.
        return Mathf.Abs(targetPosition - gameUI.ItemButtons[0].GetLocalPosition().x) > 0.1f;
    }

    public void Write(GameBinaryWriter writer) {
        writer.Write((int)UIOperationType.UIMakeSureIsVisibleOperation);
        writer.Write(System.Array.IndexOf(gameUI.ItemButtons, uiItem));
    }
}
