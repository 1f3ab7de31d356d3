/// <summary>
/// Save state and the daily sign-in; TimeYear/TimeMonth/TimeDay is the date of the last UpdateTime.
/// </summary>
public class TimeLine {
	public int line;
	public bool isNewDay;
	public bool isGotGift;
	public int day;
	public int TimeYear;
	public int TimeMonth;
	public int TimeDay;
}
