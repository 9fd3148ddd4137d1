/// <summary>
/// Two collection types: global (0) and friends (1).
/// </summary>
public enum GPCollectionType {
	GLOBAL,
	FRIENDS
}
