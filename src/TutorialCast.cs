/// <summary>
/// The first fight's spell: it hurts as a DamageObject does, then moves the tutorial on a step.
/// </summary>
public class TutorialCast : DamageObject {
	protected override void Hit() {
		base.Hit();
		TutorialClass.instance.Step();
	}
}
