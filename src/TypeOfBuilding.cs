/// <summary>
/// The buildings that BuildingType treats apart; None for everything else.
/// </summary>
public enum TypeOfBuilding {
	None,
	ArcherBuilding,
	SwordsmanBuilding
}
