/// <summary>
/// Game request kinds with explicit values: gift 1 and wish 2.
/// </summary>
public enum GPGameRequestType {
	TYPE_GIFT = 1,
	TYPE_WISH = 2
}
