/// <summary>
/// Finger gesture kinds; None, value 0, is the type's default.
/// </summary>
public enum FingerType {
	None,
	Position,
	Scale
}
