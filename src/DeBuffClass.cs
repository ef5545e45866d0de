/// <summary>
/// Damage over time: the same clock as BuffClass, its amount taken from health each period.
/// </summary>
public class DeBuffClass : BuffClass {
}
