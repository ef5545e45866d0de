/// <summary>
/// Whether a summon brings one creature or a group.
/// </summary>
public enum TypeOfSummon {
	Single,
	Group
}
