/*
 * A queued UI step that scrolls the item bar to a given slot index and runs until the first button
 * is within 0.1 of the target. Write saves the index so it can be read back.
 */
using UnityEngine;

public class UIScrollToOperation : IUIBaseOperation {

    private GameUI gameUI;
    private float targetPosition;
    private int position;

    public UIScrollToOperation(int startPos) {
        gameUI = AdventureManager.Instance.GameUI;
        position = startPos;
    }

    public UIScrollToOperation(GameBinaryReader reader) {
        gameUI = AdventureManager.Instance.GameUI;
        position = reader.ReadInt32();
    }

    public void Start() {
        gameUI.ScrollToItem(position);
        targetPosition = gameUI.targetPositions[0];
    }

    public bool Update() {
        return Mathf.Abs(targetPosition - gameUI.ItemButtons[0].GetLocalPosition().x) > 0.1f;
    }

    public void Write(GameBinaryWriter writer) {
        writer.Write((int)UIOperationType.UIScrollToOperation);
        writer.Write(position);
    }
}
