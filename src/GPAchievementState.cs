/// <summary>
/// Achievement states, numbered unlocked 0, revealed 1 and hidden 2.
/// </summary>
public enum GPAchievementState {
	STATE_UNLOCKED,
	STATE_REVEALED,
	STATE_HIDDEN
}
