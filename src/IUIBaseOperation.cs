/*
 * Contract for an operation that can be started, updated to a bool, and written out.
 */
using UnityEngine;

public interface IUIBaseOperation
{
	void Start();

	bool Update();

	void Write(GameBinaryWriter writer);
}
