/*
 * A queued UI step that moves the game UI from Hidden to Showing and stays running until the UI
 * reports Visible.
 */
using UnityEngine;

public class UIOpenOperation : IUIBaseOperation {

    private GameUI gameUI;

    public UIOpenOperation() {
        gameUI = AdventureManager.Instance.GameUI;
    }

    public void Start() {
        if (gameUI.UIState == GameUIState.Hidden) {
            gameUI.UIState = GameUIState.Showing;
        }
    }

    public bool Update() {

        // check on first running
        if (gameUI.UIState == GameUIState.Hidden) {
            gameUI.UIState = GameUIState.Showing;
        }

        return gameUI.UIState != GameUIState.Visible;
    }

    public void Write(GameBinaryWriter writer) {
        writer.Write((int)UIOperationType.UIOpenOperation);
    }
}
