/// <summary>
/// Developer switches, all off in a release build.
/// </summary>
public class DebugManager {

	public static bool IsResetData () { return false; }

	public static bool IsPassLevel () { return false; }

	public static bool IsOpenSale () { return false; }

	public static bool IsOpenCrack () { return false; }

	public static bool IsPayResultTrue () { return false; }
}
