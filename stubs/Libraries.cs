// Stand-ins for the MEC and Holoville.HOTween libraries. The game only imports their namespaces
// (BiezniaPiwnica2.cs, SortowniaScript.cs) and calls none of their members, so each holds one empty class.
namespace MEC
{
	public static class Timing
	{
	}
}

namespace Holoville.HOTween
{
	public static class HOTween
	{
	}
}
