/// <summary>
/// A character's life state; TargetSystem targets only Live ones.
/// </summary>
public enum StateOfCharacter {
	Live,
	Death
}
