/*
 * Callback type that receives the GameUI it reports on.
 */
using UnityEngine;

public delegate void GUIFinshedEventHandler(GameUI gameUI);
