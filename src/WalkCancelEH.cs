/*
 * Parameterless callback type that returns nothing.
 */
using UnityEngine;

public delegate void WalkCancelEventHandler();
