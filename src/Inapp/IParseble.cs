namespace Inapp
{
	/// <summary>
	/// One purchase as a store provider's catalogue describes it.
	/// </summary>
	public interface IParseble
	{
		PurchasePieceData Parsed();
	}
}
