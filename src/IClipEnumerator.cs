/*
 * Interface that exposes a read-only current event id as an int.
 */
using UnityEngine;

public interface IClipEnumerator
{
	int CurrentEventId { get; }
}
