/// <summary>
/// Two first-time events, valued 0 and 1 in declared order.
/// </summary>
public enum FirstEventType {
	EnterEndless,
	GetOpponent
}
