namespace Inapp
{
	/// <summary>
	/// A purchase registered with a shop: its SKU and what happens when it is bought or fails.
	/// </summary>
	public interface IPurchasable
	{
		string CurrentSKU();
		void Purchase(bool success);
	}
}
