/*
 * Builds small Node graphs by hand and checks NodeWalker's paths, then checks touch walking in
 * loaded scenes through the shell's walk and click commands.
 */
using System.Collections;
using UnityEngine;
using Xunit;

public class WalkTests
{
	private static Node NewNode(string name, float x, float y)
	{
		// Each node is a new GameObject with a Node component, placed at z 0.
		Node node = new GameObject(name).AddComponent<Node>();
		node.transform.position = new Vector3(x, y, 0f);
		return node;
	}

	private static void Link(Node a, Node b)
	{
		// Each node gets a copy of its neighbour array with the other node added, so every link
		// goes both ways.
		a.Neighbours = new ArrayList(a.Neighbours) { b }.ToArray(typeof(Node)) as Node[];
		b.Neighbours = new ArrayList(b.Neighbours) { a }.ToArray(typeof(Node)) as Node[];
	}

	[Fact]
	public void PathTakesTheShortestWayThroughTheNodesOrNoneWhenCutOff()
	{
		Node start = NewNode("start", 0f, 0f);
		Node near = NewNode("near", 5f, 1f);
		Node far = NewNode("far", 5f, -20f);
		Node goal = NewNode("goal", 10f, 0f);
		Node island = NewNode("island", 50f, 50f);
		Link(start, near);
		Link(near, goal);
		Link(start, far);
		Link(far, goal);
		NodeWalker walker = new GameObject("Walker").AddComponent<NodeWalker>();
		walker.Nodes = new[] { start, near, far, goal, island };

		// The positions lie next to start and goal; the route through near is about 5.10 + 5.10 =
		// 10.2 long, and the route through far is about 20.62 + 20.62 = 41.2, so near is taken.
		ArrayList path = walker.PathfindWithPosition(new Vector3(0.5f, 0f, 0f), new Vector3(9.5f, 0f, 0f));
		Assert.Equal(new object[] { start, near, goal }, path.ToArray());

		// The island is linked to no node, so there is no path to it and the result is empty.
		Assert.Empty(walker.PathfindWithPosition(Vector3.zero, new Vector3(49f, 50f, 0f)));
	}

	[Fact]
	public void ATouchOnTheFloorWalksTheHeroThere()
	{
		Shell shell = Play.StartIn("Rynek", "Episode2");

		Assert.Equal("Kretes arrived at 10 -4", shell.Run("walk 10 -4"));
	}

	[Fact]
	public void ATouchOffTheWalkPathsMovesNobody()
	{
		Shell shell = Play.StartIn("Rynek", "Episode2");

		// A point off every walk path leaves Kretes at his start, -20 -4.
		Assert.Equal("Kretes stands at -20 -4", shell.Run("walk 10 -40"));
	}

	[Fact]
	public void ATouchOnAnItemRunsItsVerb()
	{
		Shell shell = Play.StartIn("RuchOporu", "Episode3");

		// Clicking the item has the same effect as running its Use verb.
		shell.Run("click Wlacznik3Pom");

		Assert.Contains("ROWlacznik3Pom: RO_Swiatlo3PomOn", shell.Run("items"));
	}

	// After the cellar's tutorial the shelves can be used, and a touch on one walks Reksio up
	// to it.
	[Fact]
	public void AfterTheTutorialATouchOnAShelfWalksReksioUpToIt()
	{
		Shell shell = Play.StartIn("PiwnicaKretesa1", "Episode1");
		Play.CellarTutorial(shell);
		// Only the tutorial spawns the shelf Regal2Piwnica1, so it has to run first, and 200
		// frames then give Reksio time to walk up to the shelf.
		Assert.Contains("Regal2Piwnica1: ItemSpawned", shell.Run("items"));

		shell.Run("click Regal2");
		shell.Run("frames 200");

		// Reksio stands at the point the shelves are used from, the cellar's object kariatydaUse.
		Assert.Contains("hero Reksio at -18 -4, Idle", shell.Run("scene"));
	}
}
