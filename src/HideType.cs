/// <summary>
/// Five hide kinds, General plus four directions, valued 0 to 4 in order.
/// </summary>
public enum HideType {
	General,
	Up,
	Down,
	Left,
	Right
}
