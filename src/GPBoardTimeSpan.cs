/// <summary>
/// Board time spans with explicit values: today 0, week 1, all time 2.
/// </summary>
public enum GPBoardTimeSpan {
	ALL_TIME = 2,
	WEEK = 1,
	TODAY = 0
}
