/*
 * Two callback shapes: reached gets the Node, skipped gets nothing.
 */
using UnityEngine;

public delegate void WaypointReachedEventHandler(Node node);
public delegate void WaypointSkippedEventHandler();
