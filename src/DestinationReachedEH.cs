using UnityEngine;

/// <summary>
/// Takes no arguments; only signals that a walk reached its end, or began.
/// </summary>
public delegate void DestinationReachedEventHandler();
