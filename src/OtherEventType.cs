/// <summary>
/// An event kind; Power is the only value it declares.
/// </summary>
public enum OtherEventType {
	Power
}
