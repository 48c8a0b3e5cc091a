/*
 * Seven operation kinds numbered 0 to 6, open through remove item.
 */
using UnityEngine;

public enum UIOperationType
{
	UIOpenOperation,
	UICloseOperation,
	UIScrollToOperation,
	UIMakeSureIsVisibleOperation,
	UIAddItemOperation,
	UIUpdateItemOperation,
	UIRemoveItemOperation
}
