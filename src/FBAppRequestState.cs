/// <summary>
/// Two app request states: pending, or deleted.
/// </summary>
public enum FBAppRequestState {
	Pending,
	Deleted
}
