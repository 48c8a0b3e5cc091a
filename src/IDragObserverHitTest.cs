/*
 * HitTest takes the position by ref, so an implementation may change the caller's vector.
 */
using UnityEngine;

public interface IDragObserverHitTest
{
	ObserverCollider HitTest(ref Vector3 position);
}
