using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One walk surface: its node graph, the colliders that take touches on the floor (PathObject,
/// PathUnderObject) and the wall, and per-character settings. Paths are the shortest through
/// the node graph, from the node closest to the start to the node closest to the goal.
/// </summary>
public class NodeWalker : MonoBehaviour
{
	public Node[] Nodes = new Node[0];
	public ObserverCollider PathObject;
	public ObserverCollider PathUnderObject;
	public ObserverCollider WallObject;
	public NPCWalkerSettings[] Settings = new NPCWalkerSettings[0];

	public void EnableWalker(bool enable)
	{
		PathObject.enabled = enable;
		PathUnderObject.enabled = enable;
		WallObject.enabled = enable;
	}

	public NPCWalkerSettings FindSettings(AdventureItemType npc)
	{
		foreach (NPCWalkerSettings settings in Settings)
		{
			if (settings.NPC == npc)
			{
				return settings;
			}
		}
		return null;
	}

	/// <summary>
	/// The node that shows closest to a screen point.
	/// </summary>
	public Node FindClosestScreenNode(Vector3 screenPosition)
	{
		return FindClosest(screenPosition, true);
	}

	private Node FindClosest(Vector3 position, bool screen)
	{
		Node closest = null;
		float best = float.MaxValue;
		foreach (Node node in Nodes)
		{
			Vector3 nodePosition = node.transform.position;
			if (screen)
			{
				nodePosition = Camera.main.WorldToScreenPoint(nodePosition);
				nodePosition.z = position.z;
			}
			float distance = Vector3.Distance(nodePosition, position);
			if (distance < best)
			{
				best = distance;
				closest = node;
			}
		}
		return closest;
	}

	/// <summary>
	/// The nodes to walk through, in order; empty when the goal's node cannot be reached.
	/// </summary>
	public ArrayList PathfindWithPosition(Vector3 start, Vector3 goal)
	{
		ArrayList path = new ArrayList();
		Node from = FindClosest(start, false);
		Node to = FindClosest(goal, false);
		if (from == null || to == null)
		{
			return path;
		}
		Dictionary<Node, float> cost = new Dictionary<Node, float>();
		Dictionary<Node, Node> previous = new Dictionary<Node, Node>();
		List<Node> open = new List<Node>();
		cost[from] = 0f;
		open.Add(from);
		while (open.Count > 0)
		{
			Node current = open[0];
			foreach (Node node in open)
			{
				if (cost[node] < cost[current])
				{
					current = node;
				}
			}
			open.Remove(current);
			if (current == to)
			{
				break;
			}
			foreach (Node next in current.Neighbours)
			{
				float nextCost = cost[current] + Vector3.Distance(current.transform.position, next.transform.position);
				if (!cost.ContainsKey(next) || nextCost < cost[next])
				{
					cost[next] = nextCost;
					previous[next] = current;
					open.Add(next);
				}
			}
		}
		if (!cost.ContainsKey(to))
		{
			return path;
		}
		for (Node node = to; node != from; node = previous[node])
		{
			path.Insert(0, node);
		}
		path.Insert(0, from);
		return path;
	}
}
