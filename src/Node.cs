using UnityEngine;

/// <summary>
/// A point of a walk graph. Links are kept both ways by the scene that places the nodes.
/// </summary>
public class Node : MonoBehaviour
{
	public Node[] Neighbours = new Node[0];
}
