/// <summary>
/// Names the NPC's animation clips as strings; the NPC script indexes its Animation component with
/// these to set layers and play clips.
/// </summary>
public class BurmistrzAnimations
{
	public static readonly string Idle = "idle";
	public static readonly string Talk = "talk";
	public static readonly string Patrzy = "patrzy";
	public static readonly string IdleSer = "idle_ser";
	public static readonly string Gada = "gada";
	public static readonly string GadaSer = "gada_ser";
	public static readonly string GryzieSer = "gryzie_ser";
}
