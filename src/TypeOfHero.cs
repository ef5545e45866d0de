/// <summary>
/// Marks a hero as the player or the enemy.
/// </summary>
public enum TypeOfHero {
	Player,
	Enemy
}
