/// <summary>
/// Carries a single integer field, type, and nothing else.
/// </summary>
public class Gift {
	public int type;
}
