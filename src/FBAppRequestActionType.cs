/// <summary>
/// App request action kinds: send, ask for, turn, or undefined.
/// </summary>
public enum FBAppRequestActionType {
	Send,
	AskFor,
	Turn,
	Undefined
}
