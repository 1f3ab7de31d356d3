/// <summary>
/// The row of GameConst.props: 0 blood, 1 support, 2 grenade.
/// </summary>
public enum PropType {
	Blood,
	Support,
	Grenade
}
