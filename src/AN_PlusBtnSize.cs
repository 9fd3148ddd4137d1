/// <summary>
/// Four plus button sizes: small, medium, tall and standard.
/// </summary>
public enum AN_PlusBtnSize {
	SIZE_SMALL,
	SIZE_MEDIUM,
	SIZE_TALL,
	SIZE_STANDARD
}
