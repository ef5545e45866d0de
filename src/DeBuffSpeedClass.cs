/// <summary>
/// A slow over time: the same clock as BuffClass; each period the speed is multiplied by the factor.
/// </summary>
public class DeBuffSpeedClass : BuffClass {
	private float speedPerSecond = 0.5f;

	public void SetSpeedPerSecond(float factor) {
		speedPerSecond = factor;
	}

	public float GetSpeedPerSecond() {
		return speedPerSecond;
	}
}
