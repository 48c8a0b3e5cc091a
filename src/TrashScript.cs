using UnityEngine;

/// <summary>
/// One piece of trash on the sorting tracks; trashId is its CarriageTriggerScript.CarriageID.
/// </summary>
public class TrashScript : MonoBehaviour
{
	public int trashId;

	public void RemoveTrash()
	{
		Destroy(gameObject);
	}
}
