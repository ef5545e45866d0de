/// <summary>
/// The chests, cheapest first as ChestCards numbers them (0 to 3); the daily chest last. The
/// cheap chest is bought for silver and goes by three names in the files.
/// </summary>
public enum ChestType {
	SilverChest,
	SmallGoldChest,
	AvarageGoldChest,
	LargeGoldChest,
	BonusChest,
	SmallChest = SilverChest,
	SmallWoodChest = SilverChest
}
