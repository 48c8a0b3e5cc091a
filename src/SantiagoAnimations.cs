/// <summary>
/// Lists nine static readonly strings, each equal to its own field name, so a name can be
/// referenced by field instead of typed as a literal.
/// </summary>
public class SantiagoAnimations
{
	public static readonly string idle = "idle";
	public static readonly string gada = "gada";
	public static readonly string zasypia = "zasypia";
	public static readonly string spi = "spi";
	public static readonly string budzi_sie = "budzi_sie";
	public static readonly string oddech_tylem = "oddech_tylem";
	public static readonly string grozi = "grozi";
	public static readonly string uwolnic_wiezniow = "uwolnic_wiezniow";
	public static readonly string talk = "talk";

}
