public enum ChestType {
	SmallWoodChest,
	SmallChest,
	SilverChest,
	SmallGoldChest,
	AvarageGoldChest,
	LargeGoldChest,
	BonusChest
}
