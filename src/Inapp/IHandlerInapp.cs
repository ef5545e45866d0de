/// <summary>
/// Reacts to the result of one in-app purchase.
/// </summary>
public abstract class IHandlerInapp
{
	public abstract void Handle (bool success);
}
