/// <summary>
/// Six dialog outcomes: yes, no, rated, remind, declined and closed.
/// </summary>
public enum AndroidDialogResult {
	YES,
	NO,
	RATED,
	REMIND,
	DECLINED,
	CLOSED
}
