/// <summary>
/// Four profile image sizes, with lower-case member names.
/// </summary>
public enum FacebookProfileImageSize {
	large,
	normal,
	small,
	square
}
