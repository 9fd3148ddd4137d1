/// <summary>
/// Two achievement kinds: standard (0) and incremental (1).
/// </summary>
public enum GPAchievementType {
	TYPE_STANDARD,
	TYPE_INCREMENTAL
}
