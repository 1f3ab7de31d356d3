/// <summary>
/// VIP ranks in rising order; VIPManager compares them with &gt;, so their order matters.
/// </summary>
public enum VIPType {
	None,
	Sergeant,
	Marshal
}
