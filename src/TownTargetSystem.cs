/// <summary>
/// A tower's target finder: the same search as a unit's, but the tower looks out for a target by
/// itself whenever it has none.
/// </summary>
public class TownTargetSystem : TargetSystem {
	void Update() {
		if (GetTarget() == null) {
			NewTarget();
		}
	}
}
