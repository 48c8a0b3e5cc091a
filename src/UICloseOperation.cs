/*
 * A queued UI step that moves the game UI from Visible to Hiding and stays running until the UI
 * reports Hidden.
 */
using UnityEngine;

public class UICloseOperation : IUIBaseOperation {

    private GameUI gameUI;

    public UICloseOperation() {
        gameUI = AdventureManager.Instance.GameUI;
    }

    public void Start() {
        if (gameUI.UIState == GameUIState.Visible) {
            gameUI.UIState = GameUIState.Hiding;
        }
    }

    /// <summary>
    /// Checked again each frame because the UI may turn Visible after Start ran while it was still
    /// showing.
    /// </summary>
    public bool Update() {
        if (gameUI.UIState == GameUIState.Visible) {
            gameUI.UIState = GameUIState.Hiding;
        }
        return gameUI.UIState != GameUIState.Hidden;
    }

    public void Write(GameBinaryWriter writer) {
        writer.Write((int)UIOperationType.UICloseOperation);
    }
}
